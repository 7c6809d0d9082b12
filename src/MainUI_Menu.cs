using UnityEngine;

/// <summary>
/// The main menu's models: shows the hero, car and weapon of the given ids and hides the others.
/// </summary>
public class MainUI_Menu : MonoBehaviour {
    public MainUI_AnimatorControl[] chaorens;
    public MainUI_AnimatorControl[] cars;
    public MainUI_AnimatorControl[] weapons;

    public void ChaorRenShpw(int id)
    {
        ModelShow(chaorens, id);
    }

    public void CarShow(int id)
    {
        ModelShow(cars, id);
    }

    public void WeaponShow(int id)
    {
        ModelShow(weapons, id);
    }

    void ModelShow(MainUI_AnimatorControl[] models, int id)
    {
        for (int i = 0; i < models.Length; i++)
        {
            if (models[i].name == id.ToString())
            {
                models[i].Show();
            }
            else
            {
                models[i].Hide();
            }
        }
    }
}

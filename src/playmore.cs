using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class playmore : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

   /// <summary>
   /// Public and parameterless so a Button OnClick entry can bind it.
   /// </summary>
   public void BSS_two()
    {
        // The OS picks the store app or browser.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.JalraLio.BorderSniperShooter2&hl=en");
    }

    public void GSS()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.JalraLio.GunshipShooter&hl=en");
    }
}

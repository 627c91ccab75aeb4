/*
 * Handles the rate-us dialog: ILikeIt plays a click and opens the store page for PACKAGE_NAME, and
 * Dismise hides the dialog and loads scene 0.
 */
using UnityEngine;
using UnityEngine.UI;


public class RateUsScript : MonoBehaviour
{
	public GameObject rateusdialoge;

	//Name of our package on (Google) android store
	public static string PACKAGE_NAME = "com.example.publicBusTransport";
     
    private void Start()
    {
     
    }

    private void Update()
    {
       
    }



    /// <summary>
    /// Appends the package name to the store details link.
    /// </summary>
    public static void rateUsLink()
    {
		Application.OpenURL("http://play.google.com/store/apps/details?id=" + PACKAGE_NAME);
    }
    
	public SoundManager sound;


    public void ILikeIt()
    {
		sound.playClickSound ();
		rateUsLink ();
    }

	public void Dismise()
	{
		rateusdialoge.SetActive (false);
		Application.LoadLevel (0);
		Debug.Log ("Dismmise");
	}
}

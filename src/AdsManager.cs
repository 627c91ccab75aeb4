/*
 * Turns game events raised through EventManager into ConsoliAds interstitial requests. Handlers
 * are attached in OnEnable and detached in OnDisable, so ads are only requested while this
 * component is enabled. Completing and failing a level share one handler that shows interstitial
 * index 3, and restarting shows index 2.
 */
using UnityEngine.Advertisements;
using UnityEngine.Audio;
using UnityEngine.UI;
using UnityEngine;


public class AdsManager : MonoBehaviour
{ 



	private static AdsManager _instance;
	public eSceneState currentSceneState;


    #region EventListners
    /// <summary>
    /// Each += here has a matching -= in OnDisable. Without it, the static event would keep this
    /// handler after the object is disabled or destroyed, and the handler could fire again.
    /// </summary>
    void OnEnable()
    {
       EventManager.OnGameCompleteEvent += LevelComplete_Ad;
       // A failed level reuses the completion handler, so both outcomes show the same
       // interstitial.
       EventManager.OnGameFailEvent += LevelComplete_Ad;
       
       
       EventManager.OnGameRestartEvent += Restart_Ad;       
       EventManager.OnMainMenuLoadEvent += MainMenu_Ad;
       EventManager.OnVehicleSelectionLoadEvent += Vehicle_Selection_Ad;
       EventManager.OnLevelSelectionLoadEvent += Level_Selection_Ad;
       
    }
    void OnDisable()
    {
       EventManager.OnGameCompleteEvent -= LevelComplete_Ad;
       EventManager.OnGameFailEvent -= LevelComplete_Ad;
       EventManager.OnGameRestartEvent -= Restart_Ad;
       EventManager.OnMainMenuLoadEvent -= MainMenu_Ad;
       EventManager.OnVehicleSelectionLoadEvent -= Vehicle_Selection_Ad;
       EventManager.OnLevelSelectionLoadEvent -= Level_Selection_Ad;
    }
    #endregion EventListners



    private void Awake()
    {
        // The scene state comes from the inspector field and is read before OnEnable runs.
        LoadAds(currentSceneState);
    }
    public void LoadAds(eSceneState sceneState)
    {
        switch (sceneState)
        {
            case eSceneState.Main_Menu_Scene:
                 break;
            case eSceneState.Vehicle_Selection_Scene:
                break;
            case eSceneState.Level_Selection_Scene:
                break;
            case eSceneState.GamePlay_Scene:
                 break;
        }
    }
    #region AdEvent
    
    void LevelComplete_Ad()
    {
        ConsoliAds.Instance.ShowInterstitial(3);
        print("ON SUCCESS AD INDEX 3");
    }
    void MainMenu_Ad()
    {
        print("ADS MANAGER MAIN MENU AD");
    }
    void Restart_Ad()
    {
        Debug.Log("ON PAUSE > RESTART AD INDEX 2");
        ConsoliAds.Instance.ShowInterstitial(2);
    }
    void Vehicle_Selection_Ad()
    {
        
    }
    void Level_Selection_Ad()
    {
        
    }
    #endregion AdEvent
}

/*
 * Opens a store page chosen by Application.platform: one address for Android, one for iPhone or
 * the OSX web player, and a third for every other platform.
 */
using UnityEngine;

public class scr_rate : MonoBehaviour {
    public void btnRate(){
    
                if(Application.platform == RuntimePlatform.Android){
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.survivaldesert");
                }else if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXWebPlayer){
                    Application.OpenURL("https://itunes.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id=APP_STORE_ID&mt=8");
                }else{
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.coinholiday");
                }

    }
}

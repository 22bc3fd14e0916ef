using UnityEngine;
using com.ootii.Messages;
using System;
#if UNITY_ANDROID
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
#endif

public class GoogleDataSave : MonoBehaviour {

    static bool checkPackageAppIsPresent(string package)
    {
        AndroidJavaClass jclassUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_Activity = jclassUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject PackageManager = obj_Activity.Call<AndroidJavaObject>("getPackageManager");
        AndroidJavaObject appList = PackageManager.Call<AndroidJavaObject>("getInstalledPackages", 0);
        int packageCount = appList.Call<int>("size");

        for (int i = 0; i < packageCount; i++)
        {
            AndroidJavaObject appInfo = appList.Call<AndroidJavaObject>("get", i);
            string packageNew = appInfo.Get<string>("packageName");

            if (packageNew.CompareTo(package) == 0)
                return true;
        }
        return false;
    }

    public static void OpenFacebookPage()
    {

        if (checkPackageAppIsPresent("com.facebook.katana"))
        {
            Application.OpenURL("fb://profile/000000000000000");
        }
        else
        {
            Application.OpenURL("http://facebook.com/examplestudio");
        }

    }

}

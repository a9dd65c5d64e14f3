using UnityEngine;

public class NativeFeatues : MonoBehaviour
{
    private static AndroidJavaClass nativeJavaClass;
    public static NativeFeatues inst;
    void Awake()
    {
        if(inst == null)
        {
            inst = this;
        }
    }

    public void ShowShortToast(string mes)
    {
        #if UNITY_EDITOR
        Debug.LogWarning("Editor: Не поддерживается");
        #elif UNITY_ANDROID
        AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass Toast = new AndroidJavaClass("android.widget.Toast");
        AndroidJavaObject javaString = new AndroidJavaObject("java.lang.String", mes);
        AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
        currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {Toast.CallStatic<AndroidJavaObject>("makeText", context, javaString, Toast.GetStatic<int>("LENGTH_SHORT")).Call("show");}));
        #elif UNITY_IOS

        #else
        Debug.LogWarning("Платформа не поддерживается");
        #endif
    }

    public void ShowLongToast(string mes)
    {
        #if UNITY_EDITOR
        Debug.LogWarning("Editor: Не поддерживается");
        #elif UNITY_ANDROID
        AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass Toast = new AndroidJavaClass("android.widget.Toast");
        AndroidJavaObject javaString = new AndroidJavaObject("java.lang.String", mes);
        AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
        currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {Toast.CallStatic<AndroidJavaObject>("makeText", context, javaString, Toast.GetStatic<int>("LENGTH_LONG")).Call("show");}));
        #elif UNITY_IOS

        #else
        Debug.LogWarning("Платформа не поддерживается");
        #endif
    }

    public void ShowAlertDialog()
    {
#if UNITY_EDITOR
        Debug.LogWarning("Editor: Не поддерживается");
        #elif UNITY_ANDROID
        AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject builder = new AndroidJavaObject("android.app.AlertDialog$Builder", currentActivity);
        builder.Call<AndroidJavaObject>("setTitle", "Заголовок");
        builder.Call<AndroidJavaObject>("setMessage", "Текст");
        builder.Call<AndroidJavaObject>("setNegativeButton", "Отмена", null);
        builder.Call<AndroidJavaObject>("setPositiveButton", "Да", null);
        
        currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => builder.Call<AndroidJavaObject>("show").Call("setCanceledOnTouchOutside", false)));
#elif UNITY_IOS

#else
        Debug.LogWarning("Платформа не поддерживается");
        #endif
    }

    public void Share()
    {
#if UNITY_EDITOR
        Debug.LogWarning("Editor: Не поддерживается");
        #elif UNITY_ANDROID
        AndroidJavaObject stringBuilder = new AndroidJavaObject("java.lang.StringBuilder");
        stringBuilder.Call<AndroidJavaObject>("append", "Поделись тем, насколько ты счастлив сегодня!");

        AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent");
        intent.Call<AndroidJavaObject>("setAction", new AndroidJavaClass("android.content.Intent").GetStatic<AndroidJavaObject>("ACTION_SEND"));
        intent.Call<AndroidJavaObject>("putExtra", new AndroidJavaClass("android.content.Intent").GetStatic<AndroidJavaObject>("EXTRA_TEXT"), stringBuilder.Call<AndroidJavaObject>("toString"));
        intent.Call<AndroidJavaObject>("setType", "text/plain");

        AndroidJavaObject unityActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        unityActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => unityActivity.Call("startActivity", intent)));
#elif UNITY_IOS

#else
        Debug.LogWarning("Платформа не поддерживается");
        #endif
    }

    public void OpenCamera()
    {
#if UNITY_EDITOR
        Debug.LogWarning("Editor: Не поддерживается");
        #elif UNITY_ANDROID
        AndroidJavaObject unityActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent");
        intent.Call<AndroidJavaObject>("setAction", new AndroidJavaClass("android.provider.MediaStore").GetStatic<AndroidJavaObject>("ACTION_IMAGE_CAPTURE"));
        unityActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => unityActivity.Call("startActivity", intent)));
#elif UNITY_IOS

#else
        Debug.LogWarning("Платформа не поддерживается");
        #endif
    }

    public void SendNotification()
    {
#if UNITY_EDITOR
        Debug.LogWarning("Editor: Не поддерживается");
        #elif UNITY_ANDROID
        AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent");
        intent.Call<AndroidJavaObject>("setAction", new AndroidJavaClass("android.content.Intent").GetStatic<AndroidJavaObject>("ACTION_SEND"));
        intent.Call<AndroidJavaObject>("putExtra", "Сообщение", "Это тестовое сообщение");
        intent.Call<AndroidJavaObject>("putExtra", "Получатель", "+70000000000");
        intent.Call<AndroidJavaObject>("setType", "text/plain");
        currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => currentActivity.Call("startActivity", intent)));
#elif UNITY_IOS

#else
        Debug.LogWarning("Платформа не поддерживается");
        #endif
    }
}

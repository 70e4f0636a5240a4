// Stand-in for an Android phone reached through AndroidJavaClass/AndroidJavaObject: it answers the names that
// ask for the UI mode; its mode type is normal (1) unless a test makes it a television (4).
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static bool television;

        readonly string name;

        internal AndroidJavaObject(string name)
        {
            this.name = name;
        }

        public T GetStatic<T>(string fieldName) => (T)((name + "." + fieldName) switch
        {
            "com.unity3d.player.UnityPlayer.currentActivity" => (object)new AndroidJavaObject("activity"),
            "android.content.Context.UI_MODE_SERVICE" => new AndroidJavaObject("uimode"),
            "android.content.res.Configuration.UI_MODE_TYPE_TELEVISION" => 4,
            _ => throw new ArgumentException("no static field " + name + "." + fieldName)
        });

        public T Call<T>(string methodName, params object[] args) => (T)((name + "." + methodName) switch
        {
            "activity.getSystemService" when args[0] is AndroidJavaObject { name: "uimode" } => (object)new AndroidJavaObject("android.app.UiModeManager"),
            "android.app.UiModeManager.getCurrentModeType" => television ? 4 : 1,
            _ => throw new ArgumentException("no method " + name + "." + methodName)
        });
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}

// Stand-in for Unity's Android bridge and the Android side behind it (the Unity player's activity
// with its ad SDK), which can't be had here. The activity logs each call; for the rewarded video
// (GameVideo1) it reports the video watched as the Android side does: UnitySendMessage to
// "AndroidObj", AdSuccessCallBack, with the same string, delivered at the next frame.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args)
        {
            Debug.Log("Android: " + methodName + " " + string.Join(" ", args));
            if (methodName == "GameVideo1")
            {
                Engine.messages.Enqueue(() => GameObject.Find("AndroidObj").SendMessage("AdSuccessCallBack", args[0]));
            }
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }

        public T GetStatic<T>(string fieldName) where T : new()
        {
            return new T();
        }
    }
}

// Stand-in for the engine's Java bridge: an AndroidJavaObject is an object on the device's Java
// side. Its calls go to the device stand-in (AndroidDevice), which answers as the device would.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args) { }

        public void Call(string methodName, params object[] args)
        {
            AndroidDevice.Call(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return (T)Convert.ChangeType(AndroidDevice.Call(methodName, args), typeof(T));
        }
    }
}

// Stand-in for the iOS Native plugin's iCloud key-value store: an in-memory store of bytes by key that
// answers at once. A test may play the device's part: an iCloud that is not available.
using System;
using System.Collections.Generic;
using UnityEngine;

public class ISN_Singleton<T> where T : new()
{
    public static T Instance { get; } = new T();
}

public class ISN_Result
{
    public bool IsSucceeded { get; private set; }
    public string Error { get; private set; }

    public ISN_Result(bool succeeded, string error)
    {
        IsSucceeded = succeeded;
        Error = error;
    }
}

public class iCloudData
{
    public byte[] bytesValue;
    public bool IsEmpty { get { return bytesValue == null || bytesValue.Length == 0; } }
}

public class iCloudManager
{
    public static event Action<ISN_Result> OnCloudInitAction;
    public static event Action<iCloudData> OnCloudDataReceivedAction;

    private readonly Dictionary<string, byte[]> store = new Dictionary<string, byte[]>();
    public bool isAvailable = true;

    public void init()
    {
        if (OnCloudInitAction != null) OnCloudInitAction(new ISN_Result(isAvailable, isAvailable ? null : "iCloud is not available"));
    }

    public void setData(string key, byte[] data)
    {
        store[key] = data;
    }

    public void requestDataForKey(string key)
    {
        byte[] data;
        store.TryGetValue(key, out data);
        if (OnCloudDataReceivedAction != null) OnCloudDataReceivedAction(new iCloudData { bytesValue = data });
    }
}

public static class IOSNativePopUpManager
{
    public static void showMessage(string title, string message)
    {
        Debug.Log(title + ": " + message);
    }
}

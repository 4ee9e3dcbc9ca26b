using UnityEngine;

#if UNITY_IOS
public class IOSCloud : SaveCloud {

	string TAG = "IOSCloud";
	public IOSCloud(){
	}

	void OnEnable()
	{
		iCloudManager.OnCloudInitAction += OnCloudInitAction;

		iCloudManager.OnCloudDataReceivedAction += OnCloudDataReceivedAction;
	}

	void OnDisable()
	{
		iCloudManager.OnCloudInitAction -= OnCloudInitAction;

		iCloudManager.OnCloudDataReceivedAction -= OnCloudDataReceivedAction;
	}
	
	void Start()
	{

		Logger.Log(TAG, "iCloudManager init");
		ISN_Singleton<iCloudManager>.Instance.init();
	}
	
	void OnCloudInitAction(ISN_Result result) 
	{
		if(result.IsSucceeded) {
			Logger.Log(TAG, "OnCloudInitAction sucess");
			if (Debug.isDebugBuild)
			{
				IOSNativePopUpManager.showMessage("iCloud", "Initialisation Success!");
			}
			
		} else {
			Logger.Log(TAG, "OnCloudInitAction Code Error: " + result.Error);
			if (Debug.isDebugBuild)
			{
				IOSNativePopUpManager.showMessage("iCloud", "Initialisation Failed! Code " + result.Error);
			}
		}
	}
	private void OnCloudDataReceivedAction(iCloudData data)
	{
		Singleton<CloudManager>.instance.GameCloudSaved(false);
		if (data.IsEmpty){
			Logger.Log(TAG, "OnCloudDataReceivedAction data is empty");
			Singleton<CloudManager>.instance.CloudReadData(System.String.Empty);
		} else {
			Logger.Log(TAG, "OnCloudDataReceivedAction data is full");
			string str = System.Text.Encoding.UTF8.GetString(data.bytesValue);

			Singleton<CloudManager>.instance.CloudReadData(str);
		}
	}
	
	public override void LoadData()
	{
		Logger.Log(TAG, "LoadData");
		ISN_Singleton<iCloudManager>.Instance.requestDataForKey ("keyPlayerPrefs");
	}
	
	public override void WriteData (byte [] data, System.TimeSpan totalPlaytime)
	{
		Singleton<CloudManager>.instance.GameCloudSaved(true);
		Logger.Log(TAG, "WriteData");
		ISN_Singleton<iCloudManager>.Instance.setData ("keyPlayerPrefs", data);
	}
}
#endif

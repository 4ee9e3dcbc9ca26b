/// <summary>
/// Tells the managers to read their saved values again, after the cloud has replaced them.
/// </summary>
public static class AutoLoad {

	public delegate void AutoLoadCallBack();
	public static event AutoLoadCallBack OnAutoLoadSignal;

	public static void Signal() {
		if (OnAutoLoadSignal != null) {
			OnAutoLoadSignal();
		}
	}
}

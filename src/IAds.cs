public delegate void DoSomethingOnCloseAds();

public delegate void AdsFailed();

public enum ADS_TYPE_CONTROLLER {
	HEYZAP,
	CUSTOM
}

/// <summary>
/// What the Heyzap and the in-house ad controllers both show.
/// </summary>
public interface IAds {
	void LoadAdVideo();
	void LoadAdVideoWithPostProcess(DoSomethingOnCloseAds doSomethingOnCloseAds);
}

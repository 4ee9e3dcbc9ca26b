using System;

public enum Languages {
	ES,
	EN
}

public class ManagerPlayerSettigns : Singleton<ManagerPlayerSettigns> {

	public Languages language;

	/// <summary>
	/// After the last language comes the first.
	/// </summary>
	public void NextLanguage() {
		language = (Languages)(((int)language + 1) % Enum.GetValues(typeof(Languages)).Length);
	}
}

/// <summary>
/// DATA_PATH_ECONOMY is the Resources folder of the economy assets.
/// </summary>
public class GlobalParameters : Singleton<GlobalParameters> {
	public string DATA_PATH_ECONOMY = "Economy";
}

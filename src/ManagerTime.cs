using UnityEngine;
using System.Linq;

public interface ITimeable {
	void AddTime(double timeAmount);
}

/// <summary>
/// Gives every ITimeable of the scene one AddTime(1) per second of game time.
/// </summary>
public class ManagerTime : Singleton<ManagerTime> {

	private float elapsed;

	public bool isInternetAvailable {
		get {
			return Application.internetReachability != NetworkReachability.NotReachable;
		}
	}

	void Update() {
		for (elapsed += Time.deltaTime; elapsed >= 1; elapsed -= 1) {
			foreach (ITimeable timeable in FindObjectsOfType<MonoBehaviour>().OfType<ITimeable>()) {
				timeable.AddTime(1);
			}
		}
	}
}

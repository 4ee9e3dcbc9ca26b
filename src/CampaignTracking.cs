using UnityEngine;

public class CampaignTracking : MonoBehaviour
{
    private void campaignTrackingRequestCallbackInternal(string message)
    {
		// Set up a message object for the message data from the native component.
		CampaignTrackinggMessage trackingMessage = new CampaignTrackinggMessage();
		// Fields that are missing from the JSON stay null.
		JsonUtility.FromJsonOverwrite(message, trackingMessage);

		// Attribution is sent only when the source is not empty.
		if (trackingMessage.source != null && trackingMessage.source.Length > 0)
		{

			Singleton<ManagerAnalitycs>.instance.Atributtion (trackingMessage.source);

		}

    }
}

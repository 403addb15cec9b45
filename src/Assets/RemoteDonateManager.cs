/*
 * Triggers a donation from remote config for one matching player. Awake subscribes
 * ApplyRemoteSettings to fetch completion, and Update requests a new fetch on every frame in which
 * any key is held. A response is applied only when its streamerName equals the saved nickname. In
 * that case resetDonateSituation clears the sent flag; otherwise sendDonate generates one donation
 * with the remote sender, message and price, and donateisSended blocks repeats until a reset
 * arrives.
 */
using Unity.RemoteConfig;
using UnityEngine;

public partial class RemoteDonateManager : MonoBehaviour
{
    public bool sendDonate;
    public bool donateisSended;
    private void Awake()
    {
        ConfigManager.FetchCompleted += ApplyRemoteSettings;
    }

    void ApplyRemoteSettings(ConfigResponse response)
    {
        if (ConfigManager.appConfig.GetString("streamerName", "") == PlayerPrefs.GetString("blendernickname"))
        {

            if (ConfigManager.appConfig.GetBool("resetDonateSituation", false) == true)
            {
                donateisSended = false;
            }
            else
            {
                sendDonate = ConfigManager.appConfig.GetBool("sendDonate", false);

                if (sendDonate)
                {
                    if (donateisSended == false)
                    {
                        DonateManager.Instance.GenerateDonate(false, ConfigManager.appConfig.GetString("senderName", ""), ConfigManager.appConfig.GetString("donateMessage", ""), ConfigManager.appConfig.GetFloat("donationprice", 0f));
                        sendDonate = false;
                        donateisSended = true;
                    }
                }
            }
        }
    }

    void Update()
    {
        if (Input.anyKey)
        {
            ConfigManager.FetchConfigs<userAttributes, appAttributes>(new userAttributes(), new appAttributes());
        }
    }
}

/*
 * Represents one saved video entry in a list and either publishes it or discards it. SetVideo
 * fills the labels, the hour value and an optional save slot. UploadButton publishes through the
 * shared VideoSavedManager's zoutuber page unless the published count is at its limit, and
 * DeleteVideoForce removes the entry without publishing. Both removal paths delete the slot save,
 * unregister the entry from the manager and destroy this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class SavedVideo : MonoBehaviour
{
    public Text videoName;
    public Text videoHour;
    public float hour;
    public ZoutubeSaver mySaveSlot;

    public void UploadButton()
    {
        // Refuses when the count has reached or passed maxVideoLimit, e.g. 10 published against a
        // limit of 10; the warning depends on an exact match of the saved language, so an unlisted
        // language refuses silently.
        if(VideoSavedManager.Instance.zoutuberPage.publishedVideos.Count>= VideoSavedManager.Instance.zoutuberPage.maxVideoLimit)
        {
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("You can't upload more videos", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("您无法上传更多视频", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Vous ne pouvez pas mettre en ligne plus de vidéos", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Sie können keine weiteren Videos hochladen", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("No puedes subir más videos", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Você não pode enviar mais vídeos", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("これ以上動画をアップロードできません", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Nie możesz przesłać więcej filmów", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Вы не можете загружать больше видео", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Daha fazla video yükleyemezsin", 1.5f);
            }
        }
        else
        {
            // The slot save is cleared before publishing, and the object is destroyed last, after
            // the manager has dropped it from its list.
            if (mySaveSlot != null)
            {
                mySaveSlot.DeleteSave();
            }

            VideoSavedManager.Instance.zoutuberPage.UploadVideo(videoName.text, videoHour.text, hour);
            VideoSavedManager.Instance.RemoveVideoList(this);
            Destroy(gameObject);
        }

        

    }


    public void SetVideo(string _videoName, string _videoHour, float _hour, ZoutubeSaver saveSlot)
    {
        videoName.text = _videoName;
        videoHour.text = _videoHour;
        hour = _hour;
        // A null saveSlot keeps any slot set earlier instead of clearing it.
        if (saveSlot != null)
        {
            mySaveSlot = saveSlot;
        }

    }
    /// <summary>
    /// Same removal steps as a successful upload, with no limit check and nothing published.
    /// </summary>
    public void DeleteVideoForce()
    {
        if (mySaveSlot != null)
        {
            mySaveSlot.DeleteSave();
        }

        VideoSavedManager.Instance.RemoveVideoList(this);
        Destroy(gameObject);
    }
}

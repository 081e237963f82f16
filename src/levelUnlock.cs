/*
 * Start stores 1 under the LvlUnlckdname key and saves PlayerPrefs immediately.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class levelUnlock : MonoBehaviour
{

    public string LvlUnlckdname;

    void Start()
    {
        PlayerPrefs.SetInt(LvlUnlckdname, 1);
        PlayerPrefs.Save();
    }
}

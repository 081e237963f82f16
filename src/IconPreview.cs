/*
 * Awake adds one child UI Image under this object for each sprite in icons, named "icon" plus its
 * index.
 */
using UnityEngine;
using UnityEngine.UI;

public class IconPreview : MonoBehaviour
{

    public Sprite[] icons;
    /// <summary>
    /// Holds only the child created last, since each loop pass overwrites it.
    /// </summary>
    private GameObject icon;

    void Awake()
    {
        for (int i = 0; i < icons.Length; i++)
        {
            icon = new GameObject("icon"+i);
            icon.transform.SetParent(gameObject.transform);
            icon.AddComponent<RectTransform>();
            icon.AddComponent<Image>();
            icon.GetComponent<Image>().sprite = icons[i];
        }
    }


    void Update()
    {
        
    }
}

using UnityEngine;

/// <summary>
/// Holds a pig's number, name and the two text labels for its healthy and sick tags.
/// </summary>
public class pig_tag : MonoBehaviour {
    // Start is called before the first frame update
    void Start () {
        
    }
    public int pig_tag_no;
    public TextMesh healthyPigTag;
    public TextMesh sickPigTag;
    public string pigName;
}

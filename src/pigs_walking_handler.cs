using UnityEngine;

/// <summary>
/// Holds the pig sheds and one flag for each of the nine sheds, numbered 0 to 8.
/// </summary>
public class pigs_walking_handler : MonoBehaviour {
    // Start is called before the first frame update
    void Start () {
        
    }
    public GameObject[] pig_sheds; 
    public bool flag_0 = true;
    public bool flag_1 = true;
    public bool flag_2 = true;
    public bool flag_3 = true;
    public bool flag_4 = true;
    public bool flag_5 = true;
    public bool flag_6 = true;
    public bool flag_7 = true;
    public bool flag_8 = true;
    // Update is called once per frame
    void Update () {
       
    }
}

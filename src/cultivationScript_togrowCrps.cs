/*
 * Spawns one copy of specificcrop at each spawn point under the selected land's parent and scales
 * each copy to 8.
 */
using UnityEngine;
public class cultivationScript_togrowCrps : MonoBehaviour {
    public Transform[] lands_spwanpointsParent, crops_spwanPoint;
    public GameObject specificcrop;
    public GameObject[] crops;
    public int Crop_landSelected, asset_id;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void crop_Instiantiate() {
        crops_spwanPoint = lands_spwanpointsParent[Crop_landSelected].GetComponentsInChildren<Transform>();
        // Index 0 is the parent's own Transform, so only its children receive a copy.
        for (int i = 1; i < crops_spwanPoint.Length; i++) {
            GameObject cropInstantiated = Instantiate(specificcrop, crops_spwanPoint[i].transform.position, Quaternion.identity);
            cropInstantiated.transform.localScale = new Vector3(8f, 8f, 8f);
        }
    }
}

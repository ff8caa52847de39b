using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Test_of_loadScen : MonoBehaviour
{
 public GameObject gameplayplottingScene_parent_obj;
   

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(ldsc());
        
    }

   public static bool flg = true;

    /// <summary>
    /// After half a second, moves everything in the last loaded scene into the scene at index 0.
    /// MergeScenes unloads the source scene.
    /// </summary>
    IEnumerator ldsc() {
        yield return new WaitForSeconds(0.5f);
        Scene source_scene = SceneManager.GetSceneAt(SceneManager.sceneCount - 1);
      Scene destinatio_scene = SceneManager.GetSceneAt(0);

      SceneManager.MergeScenes(source_scene, destinatio_scene);



    }
  
    // Update is called once per frame
    void Update()
    {
        
    }
}

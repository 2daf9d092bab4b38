using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Loading is deferred to a coroutine so this scene gets at least one rendered frame before
        // the main scene replaces it.
        StartCoroutine(LoadMain());
    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator LoadMain()
    {
        yield return new WaitForSeconds(0.1f);
        // Only loads if a scene named "Main" is in the build settings.
        SceneManager.LoadScene("Main");
    }
}

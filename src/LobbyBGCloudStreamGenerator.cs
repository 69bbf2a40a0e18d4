/*
 * Spawns a random cloud prefab without end at this object's position, as a child of this object.
 * Clouds appear at a random rate between minEmission and maxEmission per second.
 */
using System.Collections;
using UnityEngine;

class LobbyBGCloudStreamGenerator : MonoBehaviour
{
    [UnityEngine.SerializeField]
    private GameObject[] prefabClouds = null;

    [UnityEngine.SerializeField]
    private float minEmission = 1.0f;

    [UnityEngine.SerializeField]
    private float maxEmission = 1.0f;

    #region unity
    void Start()
    {
        StartCoroutine(Coroutine_Generate());
    }
    #endregion

    #region coroutine
    IEnumerator Coroutine_Generate()
    {
        while (true)
        {
            // The rate is turned into a delay: a drawn rate of 0.5 per second waits 2 seconds, and
            // a rate of 2 waits 0.5 seconds.
            float delay = 1.0f / UnityEngine.Random.Range(this.minEmission, this.maxEmission);
            yield return new WaitForSeconds(delay);

            int randomIndex = UnityEngine.Random.Range(0, this.prefabClouds.Length);
            GameObject newCloud = (GameObject)GameObject.Instantiate(this.prefabClouds[randomIndex]);
            newCloud.transform.parent = this.transform;
            newCloud.transform.position = this.transform.position;
            // Setting the parent keeps the world rotation, so the prefab's local rotation is
            // applied again to make it relative to the generator.
            newCloud.transform.localRotation = this.prefabClouds[randomIndex].transform.localRotation;
        }
    }
    #endregion
}

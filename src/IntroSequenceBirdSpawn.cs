/*
 * Spawns birdCount bird prefabs as children of this object. Each gets the configured scale, a
 * speed between 90% and 100% of birdSpeed, and a random position in an areaSize rectangle centred
 * on this object's rigidbody position. A coroutine spreads the spawning over several frames.
 */
using System;
using System.Collections;
using UnityEngine;

public class IntroSequenceBirdSpawn : MonoBehaviour
{
    [UnityEngine.SerializeField]
    private GameObject prefabBird = null;

    [UnityEngine.SerializeField]
    private Vector2 areaSize = new Vector2(150.0f, 40.0f);

    [UnityEngine.SerializeField]
    private Vector2 birdScale = new Vector2(1.0f, 1.0f);

    [UnityEngine.SerializeField]
    private int birdCount = 10;

    [UnityEngine.SerializeField]
    private float birdSpeed = 10.0f;

    #region unity
    void Start()
    {
        StartCoroutine(Coroutine_Spawn());
    }
    #endregion

    #region coroutine
    IEnumerator Coroutine_Spawn()
    {
        for (int count = 0; count < this.birdCount; ++count)
        {
            GameObject birdObject = (GameObject)GameObject.Instantiate(this.prefabBird);
            birdObject.transform.parent = this.transform;
            birdObject.transform.localScale = new Vector3(this.birdScale.x, this.birdScale.y, 1.0f);

            // The bird prefab is expected to carry IntroSequenceBird, since its speed is set right
            // after instantiation.
            var script = birdObject.GetComponent<IntroSequenceBird>();
            script.SetSpeed(this.birdSpeed * UnityEngine.Random.Range(0.9f, 1.0f));

            this.setRandomPosition(birdObject);

            // Yields one frame after indices 3, 6, 9 and so on, so with birdCount 10 the birds
            // appear over three frames as 4, 3 and 3.
            if (count > 0 && count % 3 == 0)
                yield return null;
        }
    }

    private void setRandomPosition(GameObject birdObject)
    {
        // The offset is ±half of areaSize on each axis: with 150×40, x falls in [-75, 75] and y in
        // [-20, 20]. z is kept from the spawner, and both this object and the bird need a
        // rigidbody.
        Vector3 newPosition = this.rigidbody.position;
        newPosition.x += UnityEngine.Random.Range(this.areaSize.x * -0.5f, this.areaSize.x * 0.5f);
        newPosition.y += UnityEngine.Random.Range(this.areaSize.y * -0.5f, this.areaSize.y * 0.5f);
        birdObject.rigidbody.position = newPosition;
    }
    #endregion
}

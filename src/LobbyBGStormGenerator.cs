/*
 * Spawns storm prefabs without end, picking one at random each time. Each becomes a child of this
 * object at its position, with a rotation blended between two configured Euler angles and a random
 * wait between spawns.
 */
using UnityEngine;
using System.Collections;

class LobbyBGStormGenerator : MonoBehaviour 
{
	[SerializeField]
    GameObject[] prefabStorms;
    [SerializeField]
    float		minEmission = 1f;
    [SerializeField]
    float		maxEmission = 1f;

    [SerializeField]
    Vector3 initialRotationMin = new Vector3(0, 0, 0);
    [SerializeField]
    Vector3 initialRotationMax = new Vector3(0, 0, 0);

    void Start()
    {
        StartCoroutine(Coroutine_Generate());
    }

    IEnumerator Coroutine_Generate()
    {
        Quaternion rotationMin = Quaternion.Euler(initialRotationMin);
        Quaternion rotationMax = Quaternion.Euler(initialRotationMax);


        while ( true )
        {
            // Emission is a spawn rate per second, so a roll of 2 gives a 0.5 second wait.
            float delay = 1f / Random.Range( minEmission, maxEmission);
            yield return new WaitForSeconds( delay );


            float rotationFactor = Random.Range(0f, 1f);
            // A factor of 0 gives rotationMin, a factor of 1 gives rotationMax, and values in
            // between give orientations part way along.
            Quaternion rotation = Quaternion.Lerp(rotationMin, rotationMax, rotationFactor);

            // 난수의 발생 범위는 프리팹의 개수에 한정한다.
            int nRandomIndex = Random.Range(0, prefabStorms.Length);
            GameObject newCloud = (GameObject)Instantiate(prefabStorms[nRandomIndex]);
            newCloud.transform.parent = transform;
            newCloud.transform.position = transform.position; //파티클 생성위치 = 현재 게임오브젝트 위치
            newCloud.transform.localRotation = rotation;
        }
    }
}

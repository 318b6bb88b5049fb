/*
 * Runs an endless coroutine that, while this object stays active, spawns coropart every
 * respawntime seconds at spawnpoint's height with a random horizontal offset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class arrowspawn : MonoBehaviour
{

    public GameObject coropart;
    public GameObject spawnpoint;
    public float respawntime;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(arrowWave());
    }

    void spawnArrows()
    {
        // The integer overload of Random.Range excludes its max, so the offset is a whole number
        // from -10 to 9.
        Vector2 spawnPosition = new Vector2(spawnpoint.transform.position.x + Random.Range(-10, 10), spawnpoint.transform.position.y);

        // Spawned at the prefab's own position and moved here just after.
        GameObject newArrow = Instantiate(coropart);
        newArrow.transform.position = spawnPosition;
    }

    IEnumerator arrowWave()
    {
        while (true)
        {
            yield return new WaitForSeconds(respawntime);
            spawnArrows();
        }
    }
}

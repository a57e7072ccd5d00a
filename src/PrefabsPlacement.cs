/*
 * Spawns NoofCarrots copies of the Carrot prefab at random ElementPositions, at most one per
 * position. FreePositionDictionary marks the positions already taken.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class PrefabsPlacement : MonoBehaviour
{
    public int NoofCarrots;
    public Transform[] ElementPositions;
    public GameObject Carrot;
    int PositionIndex;
    public Dictionary<int, bool> FreePositionDictionary = new Dictionary<int, bool>();
    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < ElementPositions.Length; i++)
        {
            FreePositionDictionary.Add(i, true);
        }

        // The count is capped at the number of positions, because otherwise the retry loop below
        // could never find a free slot. Each pick keeps drawing random indices until it hits a
        // free one.
        for (int i = 0; i < NoofCarrots && i < ElementPositions.Length; i++)
        {
            PositionIndex = UnityEngine.Random.Range(0, ElementPositions.Length);
            while (!FreePositionDictionary[PositionIndex])
                PositionIndex = UnityEngine.Random.Range(0, FreePositionDictionary.Count);

            FreePositionDictionary[PositionIndex] = false;

            Instantiate(Carrot, ElementPositions[PositionIndex].position, ElementPositions[PositionIndex].rotation);
        }
    }


}

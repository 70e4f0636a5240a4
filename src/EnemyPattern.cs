using UnityEngine;
using System.Collections.Generic;

public class EnemyPattern : MonoBehaviour {
    //each pattern is a group of enemies that fly together
    public List<GameObject> patterns; 

    public void Create(int patternIndex) {

        // An index outside patterns throws; only the pattern's children are spawned, each with its
        // own prefab position.
        GameObject enemies = patterns[patternIndex];
        //for the pattern create the enemies in the pattern gameobject
        for (int i = 0; i < enemies.transform.childCount; i++) {
            GameObject enemyPrefab = enemies.transform.GetChild(i).gameObject;
            //create the enemy, not the parent, but the child of the pattern, which is the actual enemies
            Instantiate(enemyPrefab);
        }
    }
}

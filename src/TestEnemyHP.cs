/*
 * Builds, on Awake, a lookup from level id to inspector-set enemy HP configs, reachable through a
 * static instance that survives scene loads.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class TestEnemyHP : MonoBehaviour
{
    public static TestEnemyHP instance;

    public TestEnemyHPConfig[] testEnemyHPCfgs;
    public Dictionary<int, TestEnemyHPConfig> testEnemyHPDict;


    private void Awake()
    {
        // Each Awake overwrites this, so the most recently awakened copy is the one reached.
        instance = this;
        DontDestroyOnLoad(this.gameObject);

        testEnemyHPDict = new Dictionary<int, TestEnemyHPConfig>();
        for (int i = 0; i < testEnemyHPCfgs.Length; i++)
        {
            // Add throws on a repeated levelId, so every config needs a distinct id.
            testEnemyHPDict.Add(testEnemyHPCfgs[i].levelId, testEnemyHPCfgs[i]);
        }
    }


}

[Serializable]
public class TestEnemyHPConfig
{
    public int levelId;

    public float HP;

    public float[] EnemyHPScale;

    public bool UseTest = false;
}

/*
 * Keeps per-gate arrays of lane objects, looked up by gate and lane index, and starts or hides
 * every registered ShadowRoad together. Awake publishes the instance through the static Current.
 * Five arrays exist, each sized from Config.Instance.LineCount when the component is created, but
 * gateCount limits which gates GetLine will read.
 */
using System.Collections.Generic;
using Middle;
using UnityEngine;

namespace Gameplay {
public class LineManager : MonoBehaviour {
    public static LineManager Current {
        get;
        set;
    }

    /// <summary>
    /// Upper bound for the gate index in GetLine; raising it past 5 lets gates through that no
    /// switch case reads.
    /// </summary>
    public int gateCount = 2;
    public GameObject[] gate0 = new GameObject[Config.Instance.LineCount];
    public GameObject[] gate1 = new GameObject[Config.Instance.LineCount];
    public GameObject[] gate2 = new GameObject[Config.Instance.LineCount];
    public GameObject[] gate3 = new GameObject[Config.Instance.LineCount];
    public GameObject[] gate4 = new GameObject[Config.Instance.LineCount];

    public List<ShadowRoad> shadowRoads = new List<ShadowRoad>();

    private void Awake() {
        Current = this;
    }

    public GameObject GetLine(int gate, int line) {
        // Only upper bounds are checked: with gateCount 2, GetLine(1, 0) returns gate1[0], while
        // GetLine(2, 0) creates and returns a new empty GameObject.
        if (gate >= gateCount || line >= Config.Instance.LineCount)
            return new GameObject();

        GameObject getGate = null;
        switch (gate) {
            case 0:
                getGate = gate0[line];
                break;
            case 1:
                getGate = gate1[line];
                break;
            case 2:
                getGate = gate2[line];
                break;
            case 3:
                getGate = gate3[line];
                break;
            case 4:
                getGate = gate4[line];
                break;
        }
        return getGate;
    }

    public void StartShadowRoad(bool haveFlyEnemy) {
        foreach (var road in this.shadowRoads) {
            road.Run(haveFlyEnemy);
        }
    }

    public void StopShadowRoad() {
        foreach (var road in this.shadowRoads) {
            road.Hide();
        }
    }

    /// <summary>
    /// Hides every road first, then runs them all with haveFlyEnemy set to true.
    /// </summary>
    public void Reload() {
        StopShadowRoad();
        StartShadowRoad(true);
    }
}
}

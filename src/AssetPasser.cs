/*
 * Holds the save template asset that LithiumUserDataManager fetches from the EngineObject.
 */
using UnityEngine;

public class AssetPasser : MonoBehaviour {
    public TextAsset savePrototype;
}

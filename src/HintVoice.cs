/*
 * Hides the hint text while the device reports some internet reachability and shows it when there
 * is none.
 */
using UnityEngine;
using UnityEngine.UI;

public class HintVoice : MonoBehaviour {
    [SerializeField]
    private Text _text;

    private void OnEnable() {
        _text.enabled = !IsConnectNetwork();
    }

    private bool IsConnectNetwork() {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }
}

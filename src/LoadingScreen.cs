using UnityEngine;

public class LoadingScreen : MonoBehaviour {
}

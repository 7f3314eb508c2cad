using UnityEngine;

public class Bullet : MonoBehaviour {

	public GameObject explosionPrefab;
}

using UnityEngine;

// AI ZATIAL SA NEPOUZIVA !!!!

public class AI : MonoBehaviour {
	
}

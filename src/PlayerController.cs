using UnityEngine;

public class PlayerController : MonoBehaviour
{
	//gifts collected in this stage
	public int _numGiftCollect;
}

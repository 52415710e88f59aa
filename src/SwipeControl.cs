using UnityEngine;

public class SwipeControl : MonoBehaviour
{
	public int startValue;													// The value the level slider rests at
	public int currentValue;												// The level the slider shows, zero-based
}

// Stand-in for Realistic Car Controller's RCC_Demo: an empty script, used only as a field's type.
using UnityEngine;

public class RCC_Demo : MonoBehaviour { }

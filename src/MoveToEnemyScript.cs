/*
 * An empty StateMachineBehaviour; attached to an animator state it adds no behaviour.
 */
using UnityEngine;

public class MoveToEnemyScript : StateMachineBehaviour
{
}

/*
 * Animator state behaviour with an empty body, so it adds no behaviour of its own.
 */
using UnityEngine;

public class DeathEnemySMB : StateMachineBehaviour {
}

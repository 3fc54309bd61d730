/*
 * Declares an empty animator state behaviour that overrides no callbacks.
 */
using UnityEngine;

public class levanta : StateMachineBehaviour
{
}

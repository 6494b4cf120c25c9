/*
 * Plays the named Animator state at once, with no transition.
 */
using UnityEngine;

public class TriggerAnimatorState : MonoBehaviour
{
    public Animator _Animator;

    public void Trigger(string name)
    {
        _Animator.Play(name);
    }
}

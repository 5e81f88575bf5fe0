/*
 * Switches a character to ragdoll when passed true, turning off the Animator, making the listed
 * bodies non-kinematic and enabling the listed colliders; false reverses all three.
 */
using UnityEngine;

public class RagdollPrepinac : MonoBehaviour
{
    public Rigidbody[] rigidBody;
    public Collider[] kolidery;
    public Animator animator;

    public void Ragdoll(bool stav)
    {
        animator.enabled = !stav;

        foreach (Rigidbody body in rigidBody)
        {
            body.isKinematic = !stav;
        }

        foreach (Collider col in kolidery)
        {
            col.enabled = stav;
        }
    }
}

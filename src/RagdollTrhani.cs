/*
 * With chance sanceNaUtrzeni, breaks one random joint by zeroing its break force and torque, after
 * swapping every original renderer to the mesh paired with that index.
 */
using UnityEngine;

public class RagdollTrhani : MonoBehaviour
{
    public SkinnedMeshRenderer[] puvodniMeshRenderer;

    public CharacterJoint[] joint;

    public Mesh[] pridruzenyMesh;

    public float sanceNaUtrzeni = 0.3f;

    public void TrhejPostavu()
    {
        if (Random.value <= sanceNaUtrzeni)
        {
            // This index also reads pridruzenyMesh, which therefore needs at least joint.Length
            // entries.
            int jakyKus = Random.Range(0, joint.Length);

            foreach (SkinnedMeshRenderer mesh in puvodniMeshRenderer)
            {
                if (pridruzenyMesh[jakyKus] != null)
                    mesh.sharedMesh = pridruzenyMesh[jakyKus];
            }

            joint[jakyKus].breakForce = 0;
            joint[jakyKus].breakTorque = 0;
        }
    }
}

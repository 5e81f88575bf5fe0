/*
 * At start, assigns the high-quality material to the mesh when Engine.lepsiShadery is set.
 */
using UnityEngine;

public class ShaderNejvyssiKvalita : MonoBehaviour
{

    public Material shaderHQ;

    public MeshRenderer meshRenderer;

    void Start ()
    {
	    if(Engine.lepsiShadery==true)
        {
            meshRenderer.material = shaderHQ;
        }
	}
}

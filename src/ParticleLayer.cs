/*
 * set_Layer gives every particle system under this object a shared-material render queue of 3000
 * plus the layer, so layer 5 gives 3005, and sets sorting order 30001. Reset applies layer 0.
 */
using UnityEngine;

public class ParticleLayer: MonoBehaviour {
	const int DefaultrenderQueue = 3000;
	
	void Reset()
	{
		set_Layer(0);
	}
	[HideInInspector] 
	public int p_RenderQueue;
	
	public void set_Layer(int int_Layer) {
		
		p_RenderQueue = int_Layer;
		foreach(ParticleSystem system in transform.gameObject.GetComponentsInChildren<ParticleSystem>()){
			system.renderer.sharedMaterial.renderQueue = DefaultrenderQueue+int_Layer;
			system.renderer.sortingOrder = 30001;
			Debug.Log("material.renderQueue=" + system.renderer.sharedMaterial.renderQueue);
		}
	}
}

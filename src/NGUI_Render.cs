/*
 * In Awake, unless RenderType is None, sets the render queue to 90000 for Flomt or -90000 for any
 * other type. The value goes on this object's material and on the material of each direct child.
 */
using UnityEngine;

[ExecuteInEditMode]
public class NGUI_Render : MonoBehaviour {
	
	public	EnumRenderType	RenderType;
	int RenderQueue = 90000;
	
	void OnValidate(){
	}
	
	void Awake ()
	{
		if(RenderType == EnumRenderType.None){
			return;
		}
		changeRender ();
		renderer.material.renderQueue = RenderQueue;
		
		
		
		Transform trans = transform;
		for (int Cindex = 0; Cindex < trans.childCount; Cindex ++) {
			trans.GetChild (Cindex).gameObject.renderer.material.renderQueue = RenderQueue;
		}
	}
	void changeRender()
	{
		if(RenderType == EnumRenderType.Flomt)
		{
			RenderQueue = RenderQueue;
		}else{
			RenderQueue = -RenderQueue;
		}
		
	}
}

/*
 * Makes each object in InstObjs wander at random. Start records an x and y range around each
 * object's starting local position. Play_iTween then moves the object to a random point in that
 * range at a random speed, naming itself as the completion callback with the same index, so each
 * object keeps moving indefinitely.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RandomiTween : MonoBehaviour {
	Vector2 SetPos;
	Vector3 vPos;
	
	Hashtable table = new Hashtable();
	
	// 移動幅 単位：ピクセル
	[SerializeField]
	int	MaxWide ;

	// 移動幅 単位：ピクセル
	[SerializeField]
	int	MaxHigh ;

	[SerializeField]
	float	MinSpeed = 10;

	[SerializeField]
	float	MaxSpeed = 10;

	[SerializeField]
	iTween.EaseType EaseType = iTween.EaseType.linear;

	[SerializeField]
	List<GameObject> InstObjs = new List<GameObject>();

	List<Vector2>	vMovePosX = new List<Vector2>();
	List<Vector2>	vMovePosY = new List<Vector2>();

	void Start () {
		foreach(GameObject obj in InstObjs){
			Set_iTween(obj);
		}
		for(int i = 0; i < InstObjs.Count; i++){
			Play_iTween(i);
		}
	}

	void OnDestroy()
	{
		iTween.Stop();
		Delete_ListData();
	}

	public void Set_iTween(GameObject obj)
	{
		SetPos = obj.transform.localPosition;
		// Ranges are appended in list order, so index i matches InstObjs[i]. A start x of 100 with
		// MaxWide 20 gives the range 80 to 120.
		vMovePosX.Add(new Vector2( SetPos.x -MaxWide , SetPos.x +MaxWide ) );
		vMovePosY.Add(new Vector2( SetPos.y -MaxHigh , SetPos.y +MaxHigh ) );
		
		SetPos = Vector2.zero;
	}

	public void Delete_ListData()
	{
		for(int i = 0; i < InstObjs.Count; i++){
			InstObjs[i] = null;
		}
		InstObjs.Clear();
		vMovePosX.Clear();
		vMovePosY.Clear();
	}

	void Play_iTween(int Index)
	{

		
		if (table == null) {
			table = new Hashtable();
		}
		vPos = new Vector3(	Random.Range(vMovePosX[Index].x , vMovePosX[Index].y),
							Random.Range(vMovePosY[Index].x , vMovePosY[Index].y),
							Random.Range(MinSpeed , MaxSpeed));
		table.Add("x", vPos.x);
		table.Add("y", vPos.y);
		table.Add("speed", vPos.z);
		table.Add("islocal", true);
		table.Add("easetype", EaseType);
		table.Add("oncomplete", "Play_iTween");
		table.Add("oncompleteparams", Index);
		table.Add("oncompletetarget", this.gameObject);
		iTween.MoveTo(InstObjs[Index], table);
		// A fresh Hashtable is built on each call, because adding the same keys again to a used
		// one would throw.
		table = null;
	}
}

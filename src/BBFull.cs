/*
 * Turns this object to face a camera and spins it. If no camera is assigned, Start takes the last
 * camera named MainCamera and turns the object by _Rot about Y. Each Update adds _RotSpeed per
 * second to _Rot and applies it about Z after LookAt.
 */
using UnityEngine;

public class BBFull : MonoBehaviour {
	
	public 	Camera				_Camera;	//相机对象
	public 	float				_Rot;		//角度
	public 	float				_RotSpeed;	//角速度
	
	bool animPlayed ;
	
	void Start () {
		//扫描摄像机对象并取名为MainCamera的摄像机为目标相机
		if(null==_Camera)
		{
			Camera[] cams = FindObjectsOfType(typeof(Camera)) as Camera[];
			for(int i=0; i<cams.Length; i++)
			{
				if((cams[i].name).Equals("MainCamera"))
				{
					_Camera = cams[i]; 
				}
			}
		}
		
		//初始化广告旋转的角度
		if(null != _Camera)
		{
			Quaternion anRotation = Quaternion.Euler(0.0f,_Rot,0.0f);
			transform.LookAt(_Camera.transform.position);
			transform.rotation = transform.rotation*anRotation;
		}
	}
	void Update () {
		//根据相机位置旋转
		if(null != _Camera)
		{
			float delta = Time.deltaTime;
			_Rot += delta*_RotSpeed;
			Quaternion anRotation = Quaternion.Euler(0.0f,0.0f,_Rot);
			transform.LookAt(_Camera.transform.position);
			transform.rotation = transform.rotation*anRotation;
		}
	}
}

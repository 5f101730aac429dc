/*
 * Turns touch input into shared static flags for the race_normal, break_normal, resetgui and video
 * textures. Update rebuilds the flags from every touch each frame. While videoflag is set, only
 * the video toggle is checked.
 */
using UnityEngine;

public class guicontrol : MonoBehaviour {
	
	public GUITexture break_normal,race_normal,resetgui,video;
	/// <summary>
	/// Static, so other scripts can read them without a reference to this component.
	/// </summary>
	public static bool right,left,breaks,reset,videoflag;
	
	void Start () {
		// The video button starts hidden and inactive.
		video.enabled=false;
		video.gameObject.SetActive(false);
	}
	
	void Update () {
		if(Input.touchCount>0)
		{
			// Cleared each frame with touches, so a finger that slides off the button lets go.
			reset=false;
			for(int i=0;i < Input.touchCount;i++)
			{
				if(!videoflag){
				// Accelerate is held only while a finger rests still on the button; moving the
				// finger releases it. Only the first touch clears right, so any finger held on
				// the button holds it.
				if(Input.GetTouch(i).phase == TouchPhase.Stationary && race_normal.HitTest(Input.GetTouch(i).position))
				{
					right=true;
				}
				else if(i==0)
				{
					right=false;
				}
                              	if( Input.GetTouch(i).phase == TouchPhase.Began ) 	
                              	{ 
					// reset is true only for the frame a tap begins on the button, because every
					// later phase over it clears it again.
					if( resetgui.HitTest( Input.GetTouch(i).position ) ) 	
                                   {  
						reset=true;
                                   } 
                              	} 
				if( Input.GetTouch(i).phase == TouchPhase.Stationary ) 	
                              	{ 
					if( resetgui.HitTest( Input.GetTouch(i).position ) ) 	
                                   {  
						reset=false;
                                   } 
                              	} 
				if( Input.GetTouch(i).phase == TouchPhase.Moved ) 	
                              	{ 
					if( resetgui.HitTest( Input.GetTouch(i).position ) ) 	
                                   {  
						reset=false;
                                   } 
                              	} 
				if( Input.GetTouch(i).phase == TouchPhase.Ended ) 	
                              	{ 
					if( resetgui.HitTest( Input.GetTouch(i).position ) ) 	
                                   {  
						reset=false;
                                   } 
                              	} 
				if(Input.GetTouch(i).phase == TouchPhase.Began)
				{
					// breaks is set by a new touch over the brake button, and nothing in this
					// method clears it.
					if(break_normal.HitTest(Input.GetTouch(i).position)) 
					{
						breaks=true;
					}
				}
				if(Input.GetTouch(i).phase == TouchPhase.Stationary && break_normal.HitTest(Input.GetTouch(i).position))
				{
					left=true;
				}
				else if(i==0)
				{
					left=false;
				}
				}
				// Checked outside the videoflag block, so the same button can resume play while
				// the driving buttons are ignored. A timeScale of 0 halts physics and scaled
				// timers.
				if( Input.GetTouch(i).phase == TouchPhase.Began ) 	
				{ 
					if( video.HitTest( Input.GetTouch(i).position ) ) 	
					{  
						videoflag=!videoflag;
						if(videoflag){
							Time.timeScale=0;
						}
						else{
							Time.timeScale=1;
						}
					} 
				} 
			}
		 }
	}
}

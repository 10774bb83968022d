/*
 * Detects one swipe per mouse or touch press and draws it with the attached LineRenderer. The
 * press adds a start vertex. Once the pointer has moved more than 50 pixels on either axis, a
 * second vertex is added, the direction is logged and detection stops until release resets the
 * state.
 */
using UnityEngine;

public class ScreenLineRenderer : MonoBehaviour
{
	int lineIndex = 0;
	bool deActivateSwipe = false;
	
	Vector3 linePositionstart;
	Vector3 linePositionend;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown(0))
		{
			linePositionstart=Input.mousePosition;
			GetComponent<LineRenderer>().SetVertexCount(lineIndex+1);
			GetComponent<LineRenderer>().SetPosition(lineIndex,linePositionstart);
		}
		
		if (Input.GetMouseButton(0)&&(deActivateSwipe==false))
		{
			
			linePositionend=Input.mousePosition;
			if ((Mathf.Abs(linePositionend.x-linePositionstart.x)>50)||(Mathf.Abs(linePositionend.y-linePositionstart.y)>50))
			{
				lineIndex++;
				GetComponent<LineRenderer>().SetVertexCount(lineIndex+1);
				GetComponent<LineRenderer>().SetPosition(lineIndex,linePositionend);
				
				// The larger axis wins and a tie counts as vertical. For example, start (100,100)
				// and end (180,120) give dx 80 and dy 20, which is a right swipe.
				if (Mathf.Abs(linePositionend.x-linePositionstart.x)>Mathf.Abs(linePositionend.y-linePositionstart.y))
				{
					if (linePositionend.x-linePositionstart.x>0)
					{
						Debug.Log("Right Swipe");
					}
					else
					{
						Debug.Log("Left Swipe");
					}
					
					deActivateSwipe=true;
				}
				else
				{
					if (linePositionend.y-linePositionstart.y>0)
					{
						Debug.Log("Upward Swipe");
					}
					else
					{
						Debug.Log("Downward Swipe");
					}
					
					deActivateSwipe=true;
				}
				
			}
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			lineIndex=0;
			deActivateSwipe=false;
		}
	}
}

/*
 * While this object's renderer is enabled, steps a sprite-sheet animation on mat and pulses a
 * background scale. Start schedules Updates every 0.01 s. Each call picks the sheet cell from
 * Time.time and switches both background renderers to match this renderer. When they are shown,
 * the background scale eases toward twice target plus a sine wave.
 */
using UnityEngine;

public class powerIndicatorItem : MonoBehaviour {
	
	
	public Vector3 target;
	private Transform thisTransform;
	public float smoothTime = 0.3f;
	public float speed;
	public float count ;
	
	public Transform backGround;
	public MeshRenderer backGroundRender;
	public MeshRenderer backGroundRender2;

	public Renderer thisRender;
	
	public int colCount = 4;
	public int rowCount = 2;

    public Vector3  targetPosition ;
   
    public Material mat;
    public int rowNumber = 0;
    public int colNumber = 0;

    public int totalCells = 4;
    public int fps = 1;
    private Vector2 offset;
    
    
    
	void Start () {
		thisTransform = transform ;
		thisRender = renderer;
        InvokeRepeating("Updates",0f,0.01f);
	}
    void SetSpriteAnimation(int colCount ,int rowCount ,int rowNumber ,int colNumber,int totalCells,int fps)
    {
        // Calculate index
        if(mat == null)
        {
            // With no material the cell step is skipped, but the background logic in Updates still
            // runs.
            return;
        }
        // Example with the defaults and Time.time 5.5: index 5, then 1 after the modulo by 4. That
        // gives uIndex 1 and vIndex 0, sizes 0.25 and 0.5, and offset (0.25, 0.5).
        int index = (int)(Time.time * fps);
        // Repeat when exhausting all cells
        index = index % totalCells;
        
        // Size of every cell
        float sizeX = 1.0f / colCount;
        float sizeY = 1.0f / rowCount;
        Vector2 size = new Vector2(sizeX,sizeY);
        
        // split into horizontal and vertical index
        int uIndex = index % colCount;
        int vIndex = index / colCount;
        
        // build offset
        // v coordinate is the bottom of the image in opengl so we need to invert.
        float offsetX = (uIndex+colNumber) * size.x;
        float offsetY = (1.0f - size.y) - (vIndex + rowNumber) * size.y;
        Vector2 offset = new Vector2(offsetX,offsetY);
        
        mat.SetTextureOffset ("_MainTex", offset);
        mat.SetTextureScale  ("_MainTex", size);
    }
    void Updates () {
        SetSpriteAnimation(colCount,rowCount,rowNumber,colNumber,totalCells,fps);
        if (thisRender.enabled){
			backGroundRender.enabled = true;
			backGroundRender2.enabled = true;
            // count rises by speed*0.01 per call, so the sine swings the target scale by ±1.
            // MoveTowards limits each call's change to 0.1.
            count += speed * 0.01f;
            float scale = Mathf.Sin (count);
            Vector3 newScale = target * 2 + new Vector3 (scale,scale,scale);
            backGround.localScale = Vector3.MoveTowards (backGround.localScale,newScale,0.01f * 10); 
			
		}
		
		else {
			backGroundRender.enabled = false;
			backGroundRender2.enabled = false;
			}
		

		}
}

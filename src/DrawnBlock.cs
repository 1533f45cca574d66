/*
 * Hands out a drawn terrain block's stored vertices in pairs to callers that build terrain. It
 * also places the block's terrain objects by re-enabling their renderers and colliders and
 * shifting them to the block's start point.
 */
using UnityEngine;
using System.Collections.Generic;

public class DrawnBlock : TerrainBlock {

	public Vector3[] Vertices;
	public TerrainObject[] Objects;
	
	private Vector3[] points;
    private bool _isObjectPoolCreated;
	
	public bool IsObjectPoolCreated {
		get{ return _isObjectPoolCreated; }
	}
	
	// Use this for initialization
	void Start()
	{
	
	}
	
 	/// <summary>
 	/// On the first call, CountLeft starts at Width. Each unit of count takes two vertices, so with
 	/// CurrentCount 3 and count 2 it returns points 6 to 9 and leaves CurrentCount at 5.
 	/// </summary>
 	public Vector2[] GetVerts(int count, float lastVertexPoint) {
		if(points == null) {
			CountLeft = Width;
			points = Vertices;
		}

		List<Vector2> verts = new List<Vector2>();
		
		for( int i = CurrentCount * 2; i < CurrentCount * 2 + count * 2; i++ ) 
		{
			verts.Add(points[i]);
		}
		
		CurrentCount += count;
		CountLeft -= count;
		
		return verts.ToArray();
	}
	
	public void CreateObjectPool(Vector2 startPoint)
	{
		foreach(TerrainObject obj in Objects)
		{
			Collider2D collider2d = obj.GetComponent<Collider2D>();
			
			if(collider2d == null)
			{
				collider2d = obj.GetComponentInChildren<Collider2D>();
			}
			
			foreach(SpriteRenderer sprite_render in obj.gameObject.GetComponentsInChildren<SpriteRenderer>())
			{
				sprite_render.enabled = true;
			}
			TokenStack tokenStack = obj.GetComponent<TokenStack>();
			if(collider2d != null)    
				collider2d.enabled = true;
			if(tokenStack != null)
			{
				
				SpriteRenderer[] sprites_children = tokenStack.GetComponentsInChildren<SpriteRenderer>();
				foreach(SpriteRenderer sprites in sprites_children)
				{
					sprites.enabled = true;
				}
				
				Collider2D[] colliders_children = tokenStack.GetComponentsInChildren<Collider2D>();
				foreach(Collider2D collider in colliders_children)
				{
					collider.enabled = true;
				}
			}
			
			// Stored positions act as offsets from startPoint, with z unchanged; every call adds
			// startPoint again.
			obj.transform.position += new Vector3(startPoint.x, startPoint.y); 
		}
	    _isObjectPoolCreated = true;
	}

}

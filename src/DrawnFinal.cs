/*
 * Lets the player paint on this sprite with the mouse or a pen transform and detects when the
 * result matches a target picture. Start builds a near-transparent working texture, eraseTex, and
 * shows it as the sprite. Each Update maps the pointer to pixels at 100 per world unit. ADDTEXT
 * mode stamps muc at that point; every other mode sweeps a round brush from the previous sample
 * (from) to the current one (to), and mode decides how each pixel in reach changes. inReset makes
 * the next sample start a fresh stroke. After painting, checkFill compares a grid of samples with
 * coverTex; once at most 20% differ, it copies coverTex in, spawns winEffect and stops further
 * checks until setCoverText clears isFill.
 */
using UnityEngine;

public class DrawnFinal : MonoBehaviour {

	public enum MODE
	{
		TEXT,
		ADDTEXT,
		CO,
		BIGCO,
		DEL,
		SEVEL,
		YELLOWBOUND,
		INVISIONBOUND
	}

	public MODE mode;

	[Header("4 add(add text)")]
	public Texture2D muc;
	[Header("4 drawn(-_-)")]
	public Texture2D coverTex;

    [Header("just active if things active:")]
    public GameObject[] thing2Checks; // if null => dont check

	/// <summary>
	/// Offset in world units added to the pointer before mapping, in every mode but ADDTEXT.
	/// </summary>
	private Vector3 adjust;
	private SpriteRenderer render;
	private Texture2D eraseTex;
	private Texture2D currentTex;

	/// <summary>
	/// Brush radius in pixels; pointer mapping also shifts left and down by R/2, e.g. 15 pixels for
	/// R 30.
	/// </summary>
	public int R = 30;

	public Color myColor;
	
	/// <summary>
	/// When set, its position replaces the mouse and painting runs every frame without a button.
	/// </summary>
	public Transform pen;
	public GameObject winEffect;
	public GameObject myPen;

	private bool isClear;
	private bool isFill;
	
	void Start () 
	{
		isFill = false;
		myColor.a = 1f;
		render = GetComponent<SpriteRenderer>();

		if (render.sprite == null && coverTex != null) 
		{
			currentTex = new Texture2D(coverTex.width, coverTex.height);
			for (int i = 0; i < coverTex.width; i++) {
				for (int j = 0; j < coverTex.height; j++) {
					currentTex.SetPixel(i, j, new Color (1, 1, 1 ,0.002f));
				}
			}
			currentTex.Apply();
		
		} 
		else {
			// The sprite's own texture is overwritten in place, so it must be readable; it then
			// only serves as the source copied into eraseTex.
			currentTex = render.sprite.texture;
			Debug.Log ("CURENT =" + render.gameObject.name);
			for (int i = 0; i < currentTex.width; i++) {
				for (int j = 0; j < currentTex.height; j++) {
					currentTex.SetPixel(i, j, new Color (1, 1, 1 ,0.002f));
				}
			}
			currentTex.Apply();
		}
		
		if (eraseTex == null) 
		{
			eraseTex = new Texture2D(currentTex.width, currentTex.height);
		}
		
		eraseTex.SetPixels (currentTex.GetPixels ());
		eraseTex.Apply ();
		
		// Sprite.Create's default of 100 pixels per unit matches the ×100 in every pointer
		// mapping, and the centred pivot matches the half-texture offset.
		render.sprite = Sprite.Create(eraseTex, new Rect(0, 0,eraseTex.width,eraseTex.height),new Vector2 (0.5f, 0.5f));

		// Fires every 0.05 s; only SEVEL mode is affected.
		InvokeRepeating ("changemMaiCo", 0.05f, 0.05f);
		Debug.Log("Color:"+eraseTex.GetPixel(0,0));
	}

	public void setAdjust(Vector3 v)
	{
		adjust = v;
	}

	public void setCoverText(Texture2D cover)
	{
		isFill = false;
		coverTex = cover;

	}

	public void setCanClear(bool bo)
	{	
		Vector3 mouse1 = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		mouse1 -= this.transform.position;
		// On a 512×512 texture with R 30, a world offset of 1.0 maps to 100 + 256 - 15 = 341.
		int pixelPositionX1 = (int) (mouse1.x * 100) + (eraseTex.width / 2 - R / 2);
		int pixelPositionY1 = (int) (mouse1.y * 100) + (eraseTex.height / 2 - R / 2);
		from.x = pixelPositionX1;
		from.y = pixelPositionY1;
	}
	
	public void setCanFill(bool bo)
	{	
		Vector3 mouse1 = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		mouse1 -= this.transform.position;
		int pixelPositionX1 = (int) (mouse1.x * 100) + (eraseTex.width / 2 - R / 2);
		int pixelPositionY1 = (int) (mouse1.y * 100) + (eraseTex.height / 2 - R / 2);
		from.x = pixelPositionX1;
		from.y = pixelPositionY1;
	}

	/// <summary>
	/// Takes texture pixels, not world units, since from is compared directly with the mapped
	/// pointer.
	/// </summary>
	public void setFrom(Vector3 v)
	{
		from = v;
	}

	private Vector3 from;
	private Vector3 to;
	
    /// <summary>
    /// True means the next pointer sample starts a new stroke instead of joining the previous
    /// position.
    /// </summary>
    bool inReset = true;

    private bool checkActive() // if not active, return false
    {
        // No list means always paint; an empty list means never, since no element can be active.
        if (thing2Checks == null)
        {
            return true;
        }

        foreach (GameObject go in thing2Checks)
        {
            if (go.activeSelf == true)
            {
                return true;
            }
        }
        return false;
    }

	void Update () 
	{	
        if (checkActive() == false) return;    // not active

		if (pen == null)
		{
			// Without a pen, painting only happens while the left button is held; releasing arms
			// inReset so the next press does not join the last stroke.
			if (Input.GetMouseButton(0) == false)
			{
				if (inReset == false) inReset = true;
				return;
			}
		}
		else 
		{
		}

		if (mode == MODE.ADDTEXT)
		{
			// Shadows the field, so (int)R / 2 is 0 and the stamp is centred on the pointer
			// itself.
			float R = 1f;

			Vector3 mouse;

			if (pen == null)
			{
				mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			}
			else 
			{
				mouse = pen.transform.position;
			}
			
			mouse -= this.transform.position;
			int pixelPositionX = (int)(mouse.x * 100) + (eraseTex.width / 2 - (int) R / 2);
			int pixelPositionY = (int)(mouse.y* 100) + (eraseTex.height / 2- (int) R / 2);


			// Clamping keeps the stamp, centred on the pointer, inside the texture on every side.
			int width = Mathf.Clamp (muc.width, 0, Mathf.Max (0, Mathf.Min (eraseTex.width - pixelPositionX, 2 * pixelPositionX)));
			int height = Mathf.Clamp (muc.height, 0, Mathf.Max (0, Mathf.Min (eraseTex.height - pixelPositionY, 2 * pixelPositionY)));

			Debug.Log(width + "," + height);
			
			// Pixels come from muc's bottom-left corner, so a clamped stamp loses its right and
			// top: a 64-wide muc at pixelPositionX 20 on a 512-wide texture gets width min(492,
			// 40) = 40 and covers columns 0 to 39.
			Color[] colors = muc.GetPixels(0, 0, width, height, 0);
			Color[] colorsBG = eraseTex.GetPixels (pixelPositionX - width/2, pixelPositionY - height/2, width, height, 0);


			// Only alpha exactly 0 falls back to the background; partly transparent stamp pixels
			// replace it. The stamp is reapplied every frame the button is held.
			for (int i = 0; i < colors.Length; i++) {
				if (colors[i].a == 0)
				{
					colors[i] = colorsBG[i];
				}
			}
			
			eraseTex.SetPixels (pixelPositionX - width/2, pixelPositionY - height/2, width, height, colors, 0);
			eraseTex.Apply();

			
		}

		else 
		{

			Vector3 mouse;

			if (pen == null)
			{
				mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			}
			else 
			{
				mouse = pen.transform.position;
			}

		
			mouse = mouse - this.transform.position + adjust;
			int pixelPositionX = (int)(mouse.x * 100) + (eraseTex.width / 2 - R / 2);
			int pixelPositionY = (int)(mouse.y * 100) + (eraseTex.height / 2 - R / 2);
			
			to.x = pixelPositionX;
			to.y = pixelPositionY;
			
			// The first sample paints a zero-length segment, which NearestPointStrict treats as a
			// point, giving a dot.
			if (inReset == true)
			{
				from.x = to.x;
				from.y = to.y;
				inReset = false;
			}
			
			float radius = R;
			// From (100,100) to (120,110) with R 30 gives left 70, bottom 70, right 150, top 140,
			// so 80 by 70 pixels; nothing outside this box is visited.
			int boundsBottom = (int) Mathf.Clamp (Mathf.Min(from.y, to.y) - radius, 0, eraseTex.height);
			int boundsLeft = (int) Mathf.Clamp (Mathf.Min(from.x, to.x) - radius, 0, eraseTex.width);
			
			float boundsTop = Mathf.Clamp (Mathf.Max(from.y, to.y) + radius, 0, eraseTex.height);
			float boundsRight = Mathf.Clamp (Mathf.Max(from.x, to.x) + radius, 0, eraseTex.width);
			
			int width = (int)(boundsRight - boundsLeft);
			int height = (int)(boundsTop - boundsBottom);
			
			float r2 = R * R;
			// Squared cut-off: 961 for R 30, or (3R+1) squared, 8281, in BIGCO.
			float r2Edge = (R + 1) * (R + 1);
			if (mode == MODE.BIGCO) 
			{
				r2Edge = (R * 3 + 1) * (R * 3 + 1);
			}
			
			Color[] colors = eraseTex.GetPixels (boundsLeft, boundsBottom, width, height, 0);
			// Same array unless TEXT mode, where coverTex's matching region is read, so coverTex
			// must cover that region.
			Color[] colorsCo = colors;

			if (mode == MODE.TEXT)
			{
				colorsCo = coverTex.GetPixels (boundsLeft, boundsBottom, width, height, 0);
			}
			
			Color bg = new Color (0, 0, 0, 0.002f);
			Vector2 boundBottomLeft = new Vector2 (boundsLeft, boundsBottom);
			
			for (int y = 0; y < height; y++) {
				for (int x = 0; x < width; x++) {
					Vector2 p = new Vector2 (x, y) + boundBottomLeft;
					Vector2 pointOnPixel = p + new Vector2 (0.5f, 0.5f);
					
					// Distance to the segment rather than to a point makes the brush a capsule
					// between from and to.
					float d2 = (pointOnPixel - NearestPointStrict (from, to, pointOnPixel)).sqrMagnitude;
					if (d2 > r2Edge) {
						continue;
					}

					switch (mode) 
					{

					case MODE.TEXT:
						if (colorsCo[y * width + x].a != 0)
						{
							colors [y * width + x] = colorsCo [y * width + x];
						}
						else colors [y * width + x] = bg;

						break;
						
					case MODE.DEL:
						bg = new Color (0, 0, 0, 0.02f);
						// d2 now holds the falloff, not a distance; the else branch keeps the old
						// pixel only if it reaches 0.
						d2 = GaussFalloff (Mathf.Sqrt (d2), R);
						if (d2 > 0) {
						} 
						else
						{
							bg = colors[y * width + x];
						}
						colors [y * width + x] = bg;
						break;
						
					case MODE.YELLOWBOUND:
						myColor.a = 1;
						bg = myColor;
						bg.a = 1; // important
						
						// Falloff drops below 0.05 at about 0.76 R, so with R 30 pixels beyond
						// about 23 from the segment turn yellow and inner ones take myColor,
						// unless ColorDes.Compare holds for the pixel and myColor.
						d2 = GaussFalloff (Mathf.Sqrt (d2), R);
						if (d2 > 0) {
							// 1 edge

							if (ColorDes.Compare(colors [y * width + x], myColor))
							{
								//it's the same
							}
							else
							if (d2 < 0.05)
							{
								bg = Color.yellow;
							}
							
							
						} 
						else
						{
							bg = colors[y * width + x];
						}
						
						// Only pixels with alpha above 0.1 change, so the start state (alpha
						// 0.002) is never painted in this mode; it only recolours earlier strokes.
						if (colors[y * width + x].a > 0.1f)
						colors [y * width + x] = bg;
						
						break;
						
					case MODE.INVISIONBOUND:
						myColor.a = 1;
						bg = myColor;
						bg.a = 1; // important
						
						d2 = GaussFalloff (Mathf.Sqrt (d2), R);
						if (d2 > 0) 
						{
							if (ColorDes.Compare (colors [y * width + x], myColor)) {
								bg = ColorDes.ColorFaceUp (bg);
							} else {
								// Falloff 0.8 and 0.3 fall at about 0.24 R and 0.52 R: with R 30
								// the inner 7 pixels keep myColor, then a +0.1 tint at alpha 0.8,
								// and beyond 16 pixels the second test overrides with +0.2 at
								// alpha 0.5.
								if (d2 < 0.8f) {
									bg.r = myColor.r + 0.1f;
									bg.g = myColor.g + 0.1f;
									bg.b = myColor.b + 0.1f;
									bg.a = 0.8f;
								}
								if (d2 < 0.3f) {
									bg.r = myColor.r + 0.2f;
									bg.g = myColor.g + 0.2f;
									bg.b = myColor.b + 0.2f;
									bg.a = 0.5f;
								}

								
							}
						} 
						else
						{
							bg = colors[y * width + x];
						}
						if (colors[y * width + x].a > 0.1f)
						colors [y * width + x] = bg;
						break;
						
						
					// Covers CO, BIGCO and SEVEL; writes opaque myColor whatever the old pixel's
					// alpha.
					default:
						
						bg = myColor;
						bg.a = 1; // important
						
						d2 = GaussFalloff (Mathf.Sqrt (d2), R);
						if (d2 > 0) {
						} 
						else
						{
							bg = colors[y * width + x];
						}
						
						colors [y * width + x] = bg;
						break;
						
					}
					
				}
			}
			
			eraseTex.SetPixels (boundsLeft, boundsBottom, width, height, colors, 0);
			eraseTex.Apply ();
			// The next frame's segment starts here, so fast pointer moves still give an unbroken
			// line.
			from = to;
		}	

		if (isFill == false)
			checkFill();
	}

	void changemMaiCo()
	{
		// A random opaque colour 20 times a second, so SEVEL strokes change colour along their
		// length.
		if (mode == MODE.SEVEL) 
		{
			myColor = new Color(
				UnityEngine.Random.Range(0f, 1), 
				UnityEngine.Random.Range(0f, 1), 
				UnityEngine.Random.Range(0f, 1) , 1);
		}	
	}

	public void clearEraseTex()
	{
		Color bg = new Color (1, 1, 1, 0.002f);
		// Same near-transparent white as Start; isFill and the stroke state are left unchanged.
		for (int j = 0; j < eraseTex.height; j++) 
		{
			for (int i = 0; i < eraseTex.width; i++) {

				eraseTex.SetPixel (i, j, bg);
			}
		}
		eraseTex.Apply();
	}

	public bool checkFill()
	{
        if (coverTex == null)
        {
            return false;
        }

		// A 512-wide texture gives step 51 and sampled columns 0, 51 up to 510, 11 in all.
		int stepX = eraseTex.width / 10; // 10
		int stepY = eraseTex.height / 10;
		isFill = true;
		int wrongCase = 0;
		int count = 0;
		for (int i = 0; i < eraseTex.width; i+=stepX) 
		{
			for (int j = 0; j < eraseTex.height; j+=stepY) 
			{
				// Only clearly visible target pixels count; transparent areas of coverTex never
				// need painting.
				if (coverTex.GetPixel(i, j).a > 0.02f)
				{
					count++;
					if (eraseTex.GetPixel(i, j) != coverTex.GetPixel(i, j)) {
						wrongCase++;
					}

				}
			}
		}
		
		// 20 wrong of 100 gives 0.2, which passes. With no counted pixel, per is NaN, the test is
		// false and the picture counts as filled.
		float per = wrongCase * 1f/ count;

		Debug.Log ("PER= " + per);
		
		if (per > 0.2f) 
		{
			isFill = false;
			return false;
		}
		


		// Snaps the picture to coverTex exactly, which needs both textures to have the same size.
		eraseTex.SetPixels (coverTex.GetPixels ());
		eraseTex.Apply ();
		isFill = true;

		if (isFill == true)
		{
			if (winEffect != null)
			{
				Instantiate(winEffect, Vector3.zero, Quaternion.identity);
			}

			if (myPen != null)
			{
				myPen.transform.position = Vector3.zero;
				myPen.SetActive(false);
			}

			inReset = true;
		}
		return true;
	}

	// ----------------------------------------------------------------- FUNCTIONS   

	private static Vector2 Normalize (Vector2 p)
	{
		float magnitude = p.magnitude;
		return (p / magnitude);
	}

	private static float GaussFalloff (float distance, float inRadius)
	{
		// 360 to the power -((d/R)^2.5 + 0.01), clamped to 0..1: about 0.94 at distance 0 and
		// 0.0026 at distance R.
		return Mathf.Clamp01 (Mathf.Pow (360, -Mathf.Pow (distance / inRadius, 2.5f) - 0.01f));
	}

    private static Vector2 NearestPointStrict(Vector2 lineStart, Vector2 lineEnd, Vector2 point)
    {
        Vector2 fullDirection = lineEnd - lineStart;
        // When from equals to, the segment is a single point; normalising it would give NaN.
        if (lineEnd == lineStart)
        {
            return lineStart;
        }
        Vector2 lineDirection = Normalize (fullDirection);
        // The denominator is 1 for a unit direction; clamping to 0..length snaps points beyond an
        // end to it, so from (0,0) to (10,0) and point (15,3) give (10,0).
        float closestPoint = Vector2.Dot (point - lineStart, lineDirection) / Vector2.Dot (lineDirection, lineDirection);
        return lineStart + (Mathf.Clamp (closestPoint, 0.0f, fullDirection.magnitude) * lineDirection);
    }

    public void Reset()
    {
        // Unity also calls a method named Reset in the editor when the component is reset.
        inReset = true;
    }

	public void changeAllText(Texture2D inputText)
	{
		// After Start, input is copied from the bottom-left corner into eraseTex. Before it, the
		// sprite is set instead, and Start then takes that texture as its base and overwrites its
		// pixels with near-transparent white.
		if (eraseTex != null)
		{
			for (int i = 0; i < inputText.width; i ++)
			{
				for (int j = 0; j < inputText.height; j ++)

				{
					eraseTex.SetPixel(i, j, inputText.GetPixel(i , j ));
				}
			}

			eraseTex.Apply();
		}
		else 
		{
			SetText(Sprite.Create(inputText, new Rect(0,0,inputText.width,inputText.height), new Vector2(0.5f,0.5f)));
		}
	} 

	public void SetText(Sprite inputSprite)
	{
		this.gameObject.GetComponent<SpriteRenderer>().sprite = inputSprite;
	}
}

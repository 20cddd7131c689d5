/*
 * Builds and runs one clickable tile showing a 3x3 pattern: generate lays a quad on each cell
 * marked 1, plus triangles around it clipped to the grid, all parented to the tile. Clicks reach
 * OnMouseDown through the raycast in Update and change the shared selection on the LoadLevel
 * controller. Two tiles whose patterns differ in every cell are hidden and scored; otherwise the
 * highlight moves. setController, setSoundEffects and changeSkin must run before clicks or
 * highlighting, which read the fields they set. OnEnable resets pooled tiles, and RecycleIt
 * returns the parts.
 */
using UnityEngine;
using System.Collections.Generic;

public class DrawFigure : MonoBehaviour {
    public iQuad quadPrefab;
    public GameObject upTriangle;
    public GameObject bottomTriangle;
    public int size;

    private bool isClick;
    private bool isSelected;
    private bool isHide;
    public Material baseMat;
    public Material baseShadow;
    public Material selBaseMat;
    public Material selShadow;
    LoadLevel controller;
    AudioEffects audioEffects;

    /// <summary>
    /// Row-major 3x3 grid with index = row * 3 + col; a value of 1 places a quad in draw.
    /// </summary>
    public int[] form = new int[9];
    public Vector2 startPos = Vector2.zero;

    List<GameObject> tris = new List<GameObject>();
    /// <summary>
    /// Per-instance triangle materials taken as each triangle is spawned, recolored together by
    /// changeSkin and colorTweenOnUpdate.
    /// </summary>
    List<Material> trisMaterials = new List<Material>();
    List<GameObject> quadz = new List<GameObject>();

    ColorSkin currentSkin;

    bool blinkingMode = false;
    public float lastHilight;
    

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Pooled tiles are re-enabled for reuse, so lists, form, blinking mode, selection and hiding
    /// from the previous use are reset here.
    /// </summary>
    void OnEnable()
    {
        trisMaterials.Clear();
        tris.Clear();
        quadz.Clear();
        form = new int[9];
        blinkingMode = false;
        isSelected = false;
        isHide = false;
        gameObject.SetActive(true);
        transform.localScale = new Vector3(150, 150, 1f);
    }

    public void showFigureToSelect()
    {
        blinkingMode = true;

        hilight();
    }

    public void stopBlinking()
    {
        blinkingMode = false;
        deHilight();
    }

    public DrawFigure setController(LoadLevel controller)
    {
        this.controller = controller;
        return this;
    }

    public DrawFigure generate(int[] form)
    {
        this.form = form;
        // The pattern's origin sits 75 units left of and below the tile's position, e.g. a tile at
        // (300, 200) draws from (225, 125).
        startPos.Set(transform.position.x - 75, transform.position.y - 75);
        draw(form);
        return this;
    }

    /// <summary>
    /// True only when all nine positions differ; with 0/1 entries the patterns must be exact
    /// complements, e.g. 110000011 fits 001111100. Any shared value returns false at once, so a
    /// pattern never combines with itself.
    /// </summary>
    static public bool isCombines(int[] pattern, int[] pattern1)
    {
        for (int i = 0; i < 9; i++)
        {
            if (pattern[i] == pattern1[i])
            {
                return false;
            }
        }
        return true;
    }
    // Update is called once per frame
    void Update()
    {
        // Every active tile runs this, so one press can send several OnMouseDown messages to the
        // hit collider; isClick in OnMouseDown lets only the first through until OnMouseUp clears
        // it.
        RaycastHit hit = new RaycastHit();

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Input.GetMouseButtonDown(0))
        {
            if (Physics.Raycast(ray, out hit))
            {
                hit.collider.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
            }

        }
        if (Input.GetMouseButtonUp(0))
        {
            if (Physics.Raycast(ray, out hit))
            {
                hit.collider.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
            }
        }
    }
    // SOUND EFFECTS
    public DrawFigure setSoundEffects(AudioEffects audioEffects)
    {
        this.audioEffects = audioEffects;
        return this;
    }

    void draw(int[] formula)
    {
        int col = 0;
        int row = 0;


        // i walks the grid row by row: i = 5 gives col 2, row 1, so the quad goes at startPos + (2
        // * size, size).
        for (int i = 0; i < formula.Length; i++)
        {
            if (formula[i] == 1)
            {
                addQuad(startPos.x + col * size, startPos.y + row * size);
            }
            col++;
            if (col == 3)
            {
                row++;
                col = 0;
            }

        }
        Debug.Log("formula=" + formula);
    }

    public void changeSkin()
    {
        currentSkin = GameObject.Find("ColorSchemes").GetComponent<ColorSchemes>().currentSkin;

        foreach (GameObject quad in quadz)
        {
            quad.GetComponent<MeshRenderer>().material.color = currentSkin.boxesColor;
        }
        foreach (Material mat in trisMaterials)
        {
            mat.color = currentSkin.normalShadowColor;
        }

        gameObject.GetComponent<MeshRenderer>().material.color = currentSkin.mainColor;
        

    }

    void addQuad(float newX, float newY)
    {
        iQuad quad = Instantiate(quadPrefab) as iQuad;
        Vector3 quadPos = new Vector3(newX, newY, -9);
        quad.transform.position = quadPos;
        quad.transform.parent = transform;
        addTriangles(newX, newY);
        quadz.Add(quad.gameObject);
    }

    void addTri(float newX, float newY, string type)
    {
        if (type == "top")
        {

            Vector3 triangPos = new Vector3(newX, newY - size, -3);
            // Triangles right of the third column or below the first row are skipped; with
            // startPos (0, 0) and size 50, a top triangle for the cell at (100, 0) would sit at
            // (100, -50) and is dropped.
            if (triangPos.x < startPos.x + size * 3 && triangPos.y > startPos.y - size)
            {
                GameObject t = bottomTriangle.Spawn(triangPos, Quaternion.identity);
                t.transform.position = triangPos;
                t.transform.parent = transform;
                tris.Add(t);
                trisMaterials.Add(t.GetComponent<MeshRenderer>().material);
            }
        }
        else	// that is botom tri	for backside we need to make them to be top!
        {
            Vector3 triangPos = new Vector3(newX + size, newY, -3);
            if (triangPos.x < startPos.x + size * 3 && triangPos.y > startPos.y - size)
            {

                GameObject t = upTriangle.Spawn(triangPos, Quaternion.identity);
                t.transform.position = triangPos;
                t.transform.parent = transform;
                tris.Add(t);
                trisMaterials.Add(t.GetComponent<MeshRenderer>().material);
            }

        }
    }

    public void hide()
    {
        isHide = true;
        // isHide is set before the one-second shrink so clicks are ignored while it runs; hideQuad
        // then deactivates the tile.
        iTween.ScaleTo(gameObject, iTween.Hash("time", 1f, "scale", Vector3.zero, "oncomplete", "hideQuad", "oncompletetarget", gameObject));
    }
    void hideQuad()
    {
        gameObject.SetActive(false);
    }
    public void hilight()
    {
        isSelected = true;

        // A blinking hint loops the color back and forth; a normal highlight tweens once and
        // records its time in lastHilight.
        if (blinkingMode == true)
        {
            iTween.ColorTo(gameObject, iTween.Hash("color", currentSkin.selectionColor, "time", .3f, "includechildren", false, "looptype", iTween.LoopType.pingPong));            
        }else
        {
            lastHilight = Time.time;
            iTween.ColorTo(gameObject, iTween.Hash("color", currentSkin.selectionColor, "time", .3f, "includechildren", false));
        }

        colorTweenTris(currentSkin.normalShadowColor, currentSkin.selectedShadowColor);

    }


    void colorTweenTris(Color fromColor, Color toColor)
    {
        // iTween calls colorTweenOnUpdate each step with the interpolated color, which is applied
        // to every triangle material.
        iTween.ValueTo(gameObject, iTween.Hash("from", fromColor, "to", toColor, "time", .3f, "onupdate", "colorTweenOnUpdate"));
    }

    void colorTweenOnUpdate (Color val){

        for (int i = 0; i < trisMaterials.Count; i++)
        {
            trisMaterials[i].color = val;
        }
    }

    public void deHilight()
    {
        isSelected = false;

        
        iTween.ColorTo(gameObject, iTween.Hash("color", currentSkin.mainColor, "time", .3f, "includechildren", false));
        colorTweenTris(currentSkin.selectedShadowColor, currentSkin.normalShadowColor);
    }

    void OnMouseDown()
    {
        if (isClick || isHide) return;
        isClick = true;

        if (controller.currentHilightedTile != null)
        {
            controller.currentHilightedTile.GetComponent<DrawFigure>().stopBlinking();
        }

        if (controller.currentSelection == null)
        {
            controller.currentSelection = this;
        }

        audioEffects.playClickSound();
        // On a first click the selection is this tile, and a pattern compared with itself is
        // false, so it falls to the else branch and stays selected.
        if (isCombines(controller.currentSelection.form, form))
        {
            controller.currentSelection.hide();
            hide();
            controller.currentTilesCount -= 2;
            controller.currentSelection = null;
            controller.addScore();
            audioEffects.playWinSound();
        }
        else
        {
            controller.currentSelection.deHilight();
            controller.currentSelection = this;

        }
        // Because the else branch already dehighlights the previous selection, clicking the
        // selected tile again clears isSelected and then highlights it once more.
        if (!isSelected)
        {
            hilight();

        }
        else
        {
            deHilight();
        }
    }

    public void RecycleIt()
    {
        // Recycles the triangles and quads before the tile itself; the lists are emptied in
        // OnEnable when the tile is reused.
        foreach (GameObject tri in tris)
        {
            tri.Recycle();
        }
        foreach (GameObject quad in quadz)
        {
            quad.Recycle();
        }
        gameObject.Recycle();
    }

    void OnMouseUp()
    {
        if (!isClick) return;
        isClick = false;
    }

    void addTriangles(float newX, float newY)
    {
        addTri(newX, newY, "top");
        addTri(newX, newY, "bottom");
        addTri(newX + size, newY - size, "top");
        addTri(newX + size, newY - size, "bottom");
        addTri(newX + size, newY, "top");
        addTri(newX, newY - size, "bottom");
        addTri(newX + size + size, newY - size, "top");
        addTri(newX + size, newY - size - size, "bottom");
    }
}

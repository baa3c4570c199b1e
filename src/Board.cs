/*
 * Runs a 10×10 draughts game in Unity: it lays out the starting pieces, generates every legal
 * follow-up board for the side to move, shows clickable indicators for the selected piece, and
 * applies the chosen board. Positions are jagged GameObject arrays indexed [x][y], with null for
 * an empty square, and candidate boards share piece objects with the live board. Start builds the
 * board and the first candidate list. In Update a first click selects a piece and GetMoves places
 * indicators; a second click on an indicator makes its board the live one, then UpdateBoard
 * rebuilds the scene objects and EndTurn flips the turn, regenerates candidates and hands black's
 * turn to the AI component. GenerateMoves keeps only the candidates with the most captures.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Random = UnityEngine.Random;

public class Board : MonoBehaviour
{
    /// <summary>
    /// Flipped together with whiteTurn in EndTurn. NormalMove and DamMove read it to decide the
    /// forward direction and which pieces count as enemies.
    /// </summary>
    public bool isWhite = true;
    public bool whiteTurn = true;

    

    /// <summary>
    /// Scene objects whose AI and BoardEvaluation components are looked up once in Start.
    /// </summary>
    public GameObject AI;
    public GameObject EVALUATOR;
    /// <summary>
    /// Live position, indexed [x][y] with both from 0 to 9, null for an empty square. Replaced
    /// wholesale by a candidate board when a move is applied.
    /// </summary>
    public GameObject[][] pieces;
    public GameObject[][] nieuwBord = new GameObject[10][];

    public GameObject whitePiecePrefab;
    public GameObject blackPiecePrefab;
    public GameObject whiteKing;
    public GameObject blackKing;
    public GameObject moveIndicator;

    public List<GameObject> stukken = new List<GameObject>();
    /// <summary>
    /// Indicator instances shown for the selected piece; destroyed on the next selection or after
    /// the second click.
    /// </summary>
    public List<GameObject> moveInd = new List<GameObject>();
    /// <summary>
    /// Every legal board for the side to move, each already holding the full result of one move or
    /// capture sequence.
    /// </summary>
    public List<GameObject[][]> mogelijkeZetList;

    /// <summary>
    /// Puts square (0,0) at world (-5, 0, -5), so the ten squares run from -5 to 4 on the x and z
    /// axes.
    /// </summary>
    private Vector3 boardOffset = new Vector3(-5.0f, 0.0f, -5.0f);
    
    public AudioSource audioSource;

    /// <summary>
    /// Square under the cursor, or (-1, -1) when the ray misses the board layer.
    /// </summary>
    private Vector2 mouseOver;
    private GameObject selectedPiece;

    private AI ai;
    private BoardEvaluation evaluator;

    public int[][] intboard = new int[10][];

    private void Start() 
    {
        
        // The AI receives the evaluator here, so both referenced objects need their components
        // before play. pieces is allocated before GenerateBoard fills it, and candidates are built
        // last because they read the placed pieces.
        ai = AI.GetComponent<AI>();
        evaluator = EVALUATOR.GetComponent<BoardEvaluation>();
        ai.evaluator = evaluator;
        whiteTurn = true;
        isWhite = true;

        pieces = new GameObject[10][];
        for (int i = 0; i < 10; i++)
        {
            pieces[i] = new GameObject[10];
        }

        GenerateBoard();
        mogelijkeZetList = new List<GameObject[][]>();
        GenerateMoves(pieces, ref mogelijkeZetList);


        
    }
    private void Update() 
    {
        
        
        UpdateMouseOver();
        
        
        // Input is only taken while the local side has the turn.
        if(isWhite == whiteTurn) 
        {
            int x = (int)mouseOver.x;
            int y = (int)mouseOver.y;

            if(Input.GetMouseButtonDown(0)) 
            {
                if(selectedPiece == null) 
                {
                    // A miss on the board layer yields -1, which would otherwise index outside the
                    // array.
                    if(x < 0 || y < 0)
                    {
                        return;
                    }
                    selectedPiece = pieces[x][y];

                    if(selectedPiece != null) 
                    {
                        // Only the local side's own pieces can be selected; clicking an enemy
                        // piece clears the selection.
                        if(selectedPiece.GetComponent<Piece>().isWhite == isWhite) 
                        {
                            GetMoves(x,y);
                        }
                        else{
                            selectedPiece = null;
                            return;
                        }
                        
                    }
                }
                else 
                {

                    // Second click: only a hit on an indicator applies a move. A click elsewhere
                    // just cancels, because the indicators are destroyed and the selection cleared
                    // either way.
                    if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out var hit, 20f, LayerMask.GetMask("Balls")))
                    {
                        pieces = hit.collider.GetComponent<blueSpehereInfo>().bijbehorendBord;

                        // UpdateBoard runs first so promotions are set before EndTurn generates
                        // the next side's moves from pieces.
                        UpdateBoard();
                        EndTurn();
                    } 
                    foreach (var d in moveInd)
                    {
                        Destroy(d);
                    }           

                    selectedPiece = null;       
                }
            }
            



            
        }

    }

    /// <summary>
    /// Square centres sit at whole-number offsets from boardOffset, so adding 0.5 before flooring
    /// rounds to the nearest square: a hit at x = -2.3 gives -2.3 + 5 + 0.5 = 3.2, so column 3.
    /// Only the board layer is tested, within 20 units.
    /// </summary>
    private void UpdateMouseOver() 
    {
        

        if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out var hit, 20f, LayerMask.GetMask("Board")))
        {
            mouseOver.x = Mathf.FloorToInt(hit.point.x - boardOffset.x + 0.5f);
            mouseOver.y = Mathf.FloorToInt(hit.point.z - boardOffset.z + 0.5f);
        } 
        else 
        {
            mouseOver.x = -1;
            mouseOver.y = -1;
        }
    }
    /// <summary>
    /// A candidate belongs to the selected piece when its starting square is empty there. Every
    /// square empty now but occupied in that candidate gets an indicator carrying it: a piece at
    /// (2,3) moved to (3,4) gets an indicator on (3,4). A captured piece's square turns empty
    /// rather than filled, so only landing squares are marked.
    /// </summary>
    void GetMoves(int x1, int y1)
    {
        foreach (var d in moveInd)
        {
            Destroy(d);
        }

        selectedPiece = pieces[x1][y1];
        if(selectedPiece != null)
        {
            foreach (var bord in mogelijkeZetList)
            {
                
                if(bord[x1][y1] == null)
                {    
                    for (int y = 0; y < 10; y++)
                    {
                        for (int x = 0; x < 10; x++)
                        {
                            if(pieces[x][y] == null && bord[x][y] != null) 
                            {
                                GameObject md = Instantiate(moveIndicator);
                                md.transform.SetParent(transform);
                                md.GetComponent<blueSpehereInfo>().bijbehorendBord = bord;
                                moveInd.Add(md);
                                MovePiece(md, x, y);
                            
                            }
                        }
                    }
                }
            }
        } 
    }

    /// <summary>
    /// Flips both turn flags, then rebuilds the candidate list for the new side. An empty list
    /// means that side cannot move and the other side is reported as winner; on black's turn with
    /// moves left, control passes to the AI.
    /// </summary>
    public void EndTurn() {
        selectedPiece = null;
        isWhite = !isWhite;
        whiteTurn = !whiteTurn;

        


        GenerateMoves(pieces, ref mogelijkeZetList);

        if(mogelijkeZetList.Count == 0)
        {
            if(whiteTurn)
            {
                print("zwart heeft gewonnen");
            }
            else
            {
                print("wit heeft gewonnen");
            }
            
        }



        
        if(!whiteTurn && mogelijkeZetList.Count > 0) 
        {
            ai.AImove();
        }
    }



    /// <summary>
    /// Fills rows 0 to 3 and 9 down to 6 on dark squares only: even rows use columns 0, 2, 4, 6, 8
    /// and odd rows 1, 3, 5, 7, 9, giving five pieces per row and twenty per side, with rows 4 and
    /// 5 empty.
    /// </summary>
    private void GenerateBoard() 
    {   
        //loop die de stukken genereert
        for (int y = 0; y < 4; y++)
        {
            bool evenRow = y % 2 == 0;
            for (int x = 0; x < 10; x += 2)
            {
                GeneratePiece((evenRow) ? x : x+1, y);
            }
        }
        for (int y = 9; y > 5; y--) 
        {
            bool evenRow = y % 2 == 0;
            
            for (int x = 0; x < 10; x += 2)
            {
                GeneratePiece((evenRow) ? x : x+1, y);
            }
        }
        
    }

    void GeneratePiece(int x, int y)
    {
        // Rows 0 to 3 get white and rows 6 to 9 black, so the side is set by row, not by the loop
        // that calls this.
        GameObject go = Instantiate((y > 3) ? blackPiecePrefab : whitePiecePrefab);
        go.transform.SetParent(transform);
        
        pieces[x][y] = go;
        MovePiece(go, x, y);
    }
    /// <summary>
    /// Same pattern as GenerateBoard with two rows per side (0 and 1, 9 and 8), so ten pieces each.
    /// </summary>
    void GenerateTestSetup() 
    {   
        //loop die de stukken genereert
        for (int y = 0; y < 2; y++)
        {
            bool evenRow = y % 2 == 0;
            for (int x = 0; x < 10; x += 2)
            {
                GeneratePiece((evenRow) ? x : x+1, y);
            }
        }
        for (int y = 9; y > 7; y--) 
        {
            bool evenRow = y % 2 == 0;
            
            for (int x = 0; x < 10; x += 2)
            {
                GeneratePiece((evenRow) ? x : x+1, y);
            }
        }
        
    }
    /// <summary>
    /// Maps square (x, y) to world x and z: (0,0) lands at (-5, 0, -5) and (9,9) at (4, 0, 4).
    /// </summary>
    void MovePiece(GameObject p, int x, int y)
    {
        p.transform.position = (Vector3.right * x) + (Vector3.forward * y) + boardOffset;
        
        
    }

    /// <summary>
    /// The move helpers append each candidate to nieuwBordList and its capture count to slagList at
    /// the same index, so the two lists stay in step.
    /// </summary>
    private void GenerateMoves(GameObject[][] huidigePos, ref List<GameObject[][]> mogelijkeZetList)
    {
        mogelijkeZetList.Clear();
        List<GameObject[][]> nieuwBordList = new List<GameObject[][]>();
        List<int> slagList = new List<int>();
        int meesteSlag;

        for (int y = 0; y < 10; y++)
        {
            for (int x = 0; x < 10; x++)
            {
                if(pieces[x][y] != null)
                {
                    GameObject stuk = pieces[x][y];
                    
                    
                    if((stuk.GetComponent<Piece>().isWhite) == whiteTurn)         //stuk is white en heef beurt OF
                    {                                                            //stuk is niet white en heeft geen beurt
                        int slagnr = 0;
                        if(!stuk.GetComponent<Piece>().isKing)
                        {
                            NormalMove(huidigePos, ref nieuwBordList, ref slagList, x, y, slagnr, true);
                        }
                        else if(stuk.GetComponent<Piece>().isKing)
                        {
                            DamMove(huidigePos, ref nieuwBordList, ref slagList, x, y, slagnr, true);
                        }
                    }
                }
            }
        }
        // Keeps only the candidates with the highest capture count, so capturing is forced and the
        // longest chain wins. Starting at -1 makes the first entry always reset the list. With
        // counts [0, 1, 0, 2, 1] the list is cleared at indices 0, 1 and 3 and ends holding only
        // board 3.
        meesteSlag = -1;
        for (int x = 0; x < slagList.Count; x++)
        {
            if(slagList[x] > meesteSlag)
            {
                mogelijkeZetList.Clear();
                meesteSlag = slagList[x];
            }
            if(slagList[x] == meesteSlag)
            {
                mogelijkeZetList.Add(nieuwBordList[x]);
            }
        }
    }
    /// <summary>
    /// Tries each diagonal: return_x/return_y is the adjacent square, slag_x/slag_y the one beyond.
    /// A plain step is allowed only forward and only on the first call; a capture jumps an enemy
    /// piece onto an empty square in any direction.
    /// </summary>
    private void NormalMove(GameObject[][] huidigePositie, ref List<GameObject[][]> nieuwbordList, ref List<int> slagList, int x, int y, int slagnr, bool magBewegen)
    {
        
        for (int i = 0; i < 4; i++)
        {
            int return_x = x;
            int return_y = y;
            int slag_x = x;
            int slag_y = y;
            // Both targets start on the origin, so where VakCheck cannot step a target stays on
            // the moving piece's own square and the empty-square tests fail there.
            VakCheck(x, y, ref return_x, ref return_y, i);
            VakCheck(return_x, return_y, ref slag_x, ref slag_y,i);
            // Directions 0 and 3 raise y, forward for white; 1 and 2 lower y, forward for black.
            bool kan = ((i == 0 || i == 3) && isWhite) || ((i == 1 || i == 2) && !isWhite) ;
            
            if(huidigePositie[return_x][return_y] == null && kan && magBewegen == true)
               {
                   GameObject[][] nieuwBord = new GameObject[10][];
                    for (int arrayindex = 0; arrayindex < 10; arrayindex++)
                    {
                        // Each column array is cloned so editing the candidate leaves
                        // huidigePositie untouched.
                        nieuwBord[arrayindex] = (GameObject[])huidigePositie[arrayindex].Clone();   
                    }

                    nieuwBord[return_x][return_y] = nieuwBord[x][y];
                    nieuwBord[x][y] = null;

                    nieuwbordList.Add(nieuwBord);
                    slagList.Add(0);
               }
            else if(huidigePositie[return_x][return_y] != null && huidigePositie[return_x][return_y].GetComponent<Piece>().isWhite != isWhite && huidigePositie[slag_x][slag_y] == null) 
            {
                
                GameObject[][] nieuwBord = new GameObject[10][];
                    for (int arrayindex = 0; arrayindex < 10; arrayindex++)
                    {
                        nieuwBord[arrayindex] = (GameObject[])huidigePositie[arrayindex].Clone();   
                    }

                    nieuwBord[slag_x][slag_y] = nieuwBord[x][y];
                    nieuwBord[x][y] = null;
                    nieuwBord[return_x][return_y] = null;
                    
                    
                    
                    nieuwbordList.Add(nieuwBord);
                    // Each step of a chain is recorded with its running count, and the recursion
                    // continues from the landing square with plain steps off, so a double capture
                    // yields entries counted 1 and 2 and GenerateMoves keeps only the 2.
                    slagList.Add(slagnr + 1);
                    NormalMove(nieuwBord, ref nieuwbordList, ref slagList, slag_x, slag_y, slagnr + 1, false);
            }
            
               
        }  
        
        

    }

    /// <summary>
    /// Walks each diagonal one square at a time. Before an enemy piece, each empty square is a
    /// sliding move (first call only); the first enemy piece is remembered, and each empty square
    /// beyond it is a capture landing that removes it and recurses. Any other occupied square ends
    /// the walk.
    /// </summary>
    private void DamMove(GameObject[][] huidigePositie, ref List<GameObject[][]> nieuwbordList, ref List<int> slagList, int x, int y, int slagnr, bool magBewegen)
    {
        
        for (int i = 0; i < 4; i++)
        {
            bool blijfBewegen = true;
            bool slag = false;
            int temp_slag_x = 0;
            int temp_slag_y = 0;
            int return_x = x;
            int return_y = y;
            while(blijfBewegen)
            {
                VakCheck(return_x, return_y, ref return_x, ref return_y, i);
                // Reaching any square in row or column 0 or 9 makes it the last square checked on
                // this diagonal.
                if(return_x == 9 || return_x == 0 || return_y == 9 || return_y == 0) 
                {blijfBewegen = false;}
                
               
                if(!slag && huidigePositie[return_x][return_y] == null && magBewegen == true)
                {
                    GameObject[][] nieuwBord = new GameObject[10][];
                    for (int arrayindex = 0; arrayindex < 10; arrayindex++)
                    {
                        nieuwBord[arrayindex] = (GameObject[])huidigePositie[arrayindex].Clone();   
                    }

                    nieuwBord[return_x][return_y] = nieuwBord[x][y];
                    nieuwBord[x][y] = null;

                    nieuwbordList.Add(nieuwBord);
                    slagList.Add(0);
                }
                else if(!slag && huidigePositie[return_x][return_y] != null && huidigePositie[return_x][return_y].GetComponent<Piece>().isWhite != isWhite) 
                {
                    slag = true;
                    temp_slag_x = return_x;
                    temp_slag_y = return_y;
                }
                else if(slag && huidigePositie[return_x][return_y] == null) 
                {
                    GameObject[][] nieuwBord = new GameObject[10][];
                    for (int arrayindex = 0; arrayindex < 10; arrayindex++)
                    {
                        nieuwBord[arrayindex] = (GameObject[])huidigePositie[arrayindex].Clone();   
                    }

                    nieuwBord[return_x][return_y] = nieuwBord[x][y];
                    nieuwBord[x][y] = null;
                    nieuwBord[temp_slag_x][temp_slag_y] = null;
                    
                    
                    
                    nieuwbordList.Add(nieuwBord);
                    slagList.Add(slagnr + 1);
                    // In the recursive call slides are off, so empty squares before the next enemy
                    // piece are passed over without a candidate.
                    DamMove(nieuwBord, ref nieuwbordList, ref slagList, return_x, return_y,  slagnr + 1, false);
                }
                else if(huidigePositie[return_x][return_y] != null)
                {
                    blijfBewegen = false;
                }
            }

            
               
               
            
        }  
        
    }


        
        
    

    /// <summary>
    /// Steps one square diagonally: i = 0 is (+1,+1), 1 is (+1,-1), 2 is (-1,-1), 3 is (-1,+1). The
    /// bounds checks keep the result inside 0..9; when a step would leave the board, or i is
    /// outside 0..3, the outputs are left untouched, so callers preset them.
    /// </summary>
    public void VakCheck(int x, int y, ref int return_x, ref int return_y, int i)
    {
        if(i == 0 && x != -1 && x <= 8 && y <= 8)
        {
            return_x = x + 1;
            return_y = y + 1;
        }
        if(i == 1 && x != -1 && x <= 8 && y >= 1)
        {
            return_x = x + 1;
            return_y = y - 1;
        }
        if(i == 2 && x != -1 && x >= 1 && y >= 1)
        {
            return_x = x - 1;
            return_y = y - 1;
        }
        if(i == 3 && x != -1 && x >= 1 && y <= 8)
        {
            return_x = x - 1;
            return_y = y + 1;
        }
    }

    public void UpdateBoard()
    {
        // Instantiate names each copy after its source with "(Clone)" appended, so this removes
        // piece instances by name and relies on the prefab assets having exactly these names.
        foreach (GameObject g in FindObjectsOfType(typeof(GameObject))) 
        {
            if(g.name == "WhitePiece(Clone)" ||g.name == "BlackPiece(Clone)" ||g.name == "whiteKing(Clone)" || g.name == "blackKing(Clone)" ) 
            {
                Destroy(g);
            }
                 
        }

        // Promotion is set on the Piece components of the board being applied only, since the
        // candidate boards share them with the live board.
        for (int x = 0; x < 10; x++)
        {
            if(pieces[x][0] != null && !(pieces[x][0].GetComponent<Piece>().isWhite) )
            {
                pieces[x][0].GetComponent<Piece>().isKing = true;
            }
            if(pieces[x][9] != null && pieces[x][9].GetComponent<Piece>().isWhite )
            {
                pieces[x][9].GetComponent<Piece>().isKing = true;
            }
        }

        // Each occupied square gets a fresh instance of the prefab matching the old object's
        // colour and king flag. Unity's Destroy takes effect at the end of the frame, so the old
        // objects can still be read here.
        for (int y = 0; y < 10; y++)
        {
            for (int x = 0; x < 10; x++)
            {
                if(pieces[x][y] != null)
                {
                    bool isWhite = pieces[x][y].GetComponent<Piece>().isWhite;
                    if (pieces[x][y].GetComponent<Piece>().isKing)
                    {
                        GameObject go = Instantiate((isWhite) ? whiteKing : blackKing);
                        go.transform.SetParent(transform);
                        pieces[x][y] = go;
                        MovePiece(go, x, y);
                    }  
                    else 
                    {
                        GameObject go = Instantiate((isWhite) ? whitePiecePrefab : blackPiecePrefab);
                        go.transform.SetParent(transform);
                        pieces[x][y] = go;
                        MovePiece(go, x, y);
                    }
                    
                    
                }
            }
        }
        
    }

    /// <summary>
    /// Encodes a board as numbers in the same [x][y] layout: 0 empty, 1 black man, 2 black king, -1
    /// white man, -2 white king.
    /// </summary>
    public int[][] IntBoard(GameObject[][] boardToConvert)
    {
        int[][] output = new int[10][];
        for (int i = 0; i < 10; i++)
        {
            output[i] = new int[10];
        }
        for (int y = 0; y < 10; y++)
        {
            for (int x = 0; x < 10; x++)
            {
                GameObject huidigStuk = boardToConvert[x][y];
                if (huidigStuk != null)
                {
                    if (!huidigStuk.GetComponent<Piece>().isWhite)
                    {
                        if (huidigStuk.GetComponent<Piece>().isKing)
                        {
                            output[x][y] = 2;
                        }
                        else
                        {
                            output[x][y] = 1;
                        }
                    }
                    else
                    {
                        if (huidigStuk.GetComponent<Piece>().isKing)
                        {
                            output[x][y] = -2;
                        }
                        else
                        {
                            output[x][y] = -1;
                        }
                    }
                }
            }
        }
        return output;
    }

    /// <summary>
    /// Reverses IntBoard's encoding, but fills squares with the prefab assets themselves rather
    /// than new instances, so nothing is placed in the scene.
    /// </summary>
    public GameObject[][]  PieceBoard(int[][] boardToConvert)
    {
        GameObject[][] output = new GameObject[10][];
        for (int i = 0; i < 10; i++)
        {
            output[i] = new GameObject[10];
        }
        for (int y = 0; y < 10; y++)
        {
            for (int x = 0; x < 10; x++)
            {
                int huidigStuk = boardToConvert[x][y];
                if (huidigStuk != 0)
                {
                    if (huidigStuk > 0)
                    {
                        if(huidigStuk == 2){
                            output[x][y] = blackKing;
                        }else{
                            output[x][y] = blackPiecePrefab;
                        }
                    }
                    else
                    {
                        if(huidigStuk == -2){
                            output[x][y] = whiteKing;
                        }else{
                            output[x][y] = whitePiecePrefab;
                        }
                    }
                }
            }
        }
        return output;
    }
}

/*
 * A connect-the-dots puzzle. Start draws a black guide line for each pair in linePointList. While
 * the left button is held, Update starts a green line at a point within 0.5 units of the pointer
 * and ends it at the next point only if that pair is required and not yet drawn. On release the
 * result is checked and all drawn lines are cleared after half a second, and the puzzle opens if
 * every required pair was drawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LineGame : BaseTrigger
{
    public GameObject lineItem;
    public GameObject oldline;
    private LineRenderer curLine;
    public Transform[] pointArray;
    /// <summary>
    /// Pairs of 1-based point numbers: pair (a, b) joins pointArray[a - 1] and pointArray[b - 1],
    /// and OnNearPoint expects the smaller number first.
    /// </summary>
    public List<Vector2> linePointList = new List<Vector2>();
    private int curPoint;
    private List<LineRenderer> lineList = new List<LineRenderer>();
    private List<Vector2> hasLinePointList = new List<Vector2>();

    private void Start()
    {
        foreach (var item in linePointList)
        {
            LineRenderer lineRenderer = Instantiate(oldline, transform, false).GetComponent<LineRenderer>();
            
            lineRenderer.SetPosition(0, new Vector3(pointArray[(int)(item.x - 1)].position.x, pointArray[(int)(item.x - 1)].position.y, 89.5f));
            lineRenderer.SetPosition(1, new Vector3(pointArray[(int)(item.y - 1)].position.x, pointArray[(int)(item.y - 1)].position.y, 89.5f));
            
            lineRenderer.startColor = Color.black;
            lineRenderer.endColor = Color.black;
        }
        
    }

    private void Update()
    {
        // Drawn lines sit at z 89 and guide lines at 89.5, keeping the two layers apart in depth.
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        pos = new Vector3(pos.x, pos.y, 89f);
        if (Input.GetMouseButton(0))
        {
            Transform point = CheckPoint(pos);
            if (point != null)
            {
                OnNearPoint(point);
            }

            if (curLine != null)
            {
                curLine.SetPosition(1, new Vector3(pos.x, pos.y, 89f));
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            // Check runs at release, before the delayed clear, so the win is judged on the lines
            // drawn so far.
            StartCoroutine(DrawOver(Check()));
        }
    }

    private void OnNearPoint(Transform point)
    {
        if (curLine != null)
        {
            curLine.SetPosition(1, new Vector3(point.position.x, point.position.y, 89f));
            Vector2 linePoint;
            // Point numbers come from the point objects' names, which must parse as integers;
            // going from point 3 to point 1 yields (1, 3) to match the list order.
            int newPoint = int.Parse(point.gameObject.name);
            int oldPoint = curPoint;
            if (newPoint > oldPoint)
            {
                linePoint = new Vector2(oldPoint, newPoint);
            }
            else
            {
                linePoint = new Vector2(newPoint, oldPoint);
            }

            if (linePointList.Contains(linePoint) && !hasLinePointList.Contains(linePoint))
            {
                hasLinePointList.Add(linePoint);
            }
            else
            {
                // An invalid or repeated pair, or staying on the current point, leaves the current
                // line following the pointer.
                return;
            }
        }

        curPoint = int.Parse(point.gameObject.name);
        curLine = Instantiate(lineItem, transform, false).GetComponent<LineRenderer>();
        curLine.startColor = Color.green;
        curLine.endColor = Color.green;
        curLine.SetPosition(0, new Vector3(point.position.x, point.position.y, 89f));
        lineList.Add(curLine);
    }

    private Transform CheckPoint(Vector3 pos)
    {
        foreach (var item in pointArray)
        {
            if (Vector3.Distance(item.position, pos) <= .5f)
            {
                return item;
            }
        }

        return null;
    }

    private bool Check()
    {
        if (hasLinePointList.Count == linePointList.Count)
        {
            return true;
        }

        return false;
    }

    IEnumerator DrawOver(bool isWin)
    {
        yield return new WaitForSeconds(.5f);
        foreach (var item in lineList)
        {
            Destroy(item.gameObject);
        }

        lineList.Clear();
        hasLinePointList.Clear();
        curPoint = 0;
        if (isWin)
        {
            OnOpen();
        }
    }

    protected override void OnOpen()
    {
        BaseOpen();
        AudioManager.Instance.GetPlayByAudioClip(Clip);
    }

    protected override void OnClick()
    {
    }
}

/// <summary>
/// Holds one map cell for a path search: its 1D coordinate, the X/Y position derived from it,
/// whether it can be walked, its g and h costs (fCost is their sum) and a parent link.
/// </summary>
public class Node
    {
        public bool walkable;
        public int coord;
        public int posX;
        public int posY;
        public int gCost;
        public int hCost;
        public Node parent;
        public Node(int _coord)
        {
            coord = _coord;
            // Must run before setWalk, which reads posY and posX.
            setPos();
            setWalk();
        }
        public void setPos()
        {
            posX = (int)mapEngine.Instance.coordinate1Dto2D(coord)[0];
            posY = (int)mapEngine.Instance.coordinate1Dto2D(coord)[1];
        }

        public void setWalk()
        {
            // The cell is walkable only when the check with 1 is in passableObjects and the check
            // with 0 is in passableTerrain; posY is passed before posX.
            if (mapEngine.Instance.passableObjects.Contains(mapEngine.Instance.coordinateCheck(1, "", posY, posX))
                && mapEngine.Instance.passableTerrain.Contains(mapEngine.Instance.coordinateCheck(0, "", posY, posX)))
            {
                walkable = true;
            }
            else
            {
                walkable = false;
            }
        }
        public int fCost
        {
            get
            {
                return gCost + hCost; 
            }
        }
    }

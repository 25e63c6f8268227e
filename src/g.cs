/*
 * Keeps a 3x3 grid of tiles named like a keypad, with "1" top-left, "5" centre and "9"
 * bottom-right, recentred around this trigger. Entering an edge or corner tile moves the far row
 * or column 3*size across to the entered side. The tiles are then renamed so the entered tile
 * becomes "5". SortArray then reorders map so that map[i] is always the tile named i+1, which
 * every move relies on.
 */
using UnityEngine;

public class g : MonoBehaviour {
public GameObject[] map;
private int size;  // Trigger size
void Start () {
size = 1;  
}

/// <summary>
/// After a move, the entered tile has been renamed "5", so later steps in the same tile match
/// nothing. A corner runs two moves, and the second one indexes the array that the first one
/// re-sorted.
/// </summary>
void OnTriggerStay(Collider other) {
if(other.gameObject.name == "4")      // If left edge is entered
{ moveleft ();}
if(other.gameObject.name == "6")  // If right edge is entered
{ moveright (); }
if(other.gameObject.name == "2")  // If top edge is entered
{print(other.gameObject.name);
 top ();}
if(other.gameObject.name == "8")  // If bottom edge is entered
{ down ();}
if(other.gameObject.name == "1")  // If top left corner is entered
{ moveleft (); top ();}
if(other.gameObject.name == "3")  // If top right corner is entered
{ moveright (); top ();}
if(other.gameObject.name == "7") // If bottom left corner is entered
{ moveleft (); down ();}
if(other.gameObject.name == "9")  // If bottom right corner is entered
{ moveright (); down ();}
}

void OnTriggerEnter(Collider other) {
}

/// <summary>
/// Moves the right column (tiles 3, 6 and 9) by -3*size in z so it becomes the left column. It also
/// shifts every tile's name one column to the right.
/// </summary>
public void moveleft(){
	
   	Vector3 pos = map[2].transform.localPosition;
   	pos.z = (map[2].transform.localPosition.z - 3 * size);
   	map[2].transform.localPosition = pos;
   	map[2].gameObject.name = "1";
   	
   	map[0].gameObject.name = "2";
   	
   	map[1].gameObject.name = "3";
   	
 	  pos = map[5].transform.localPosition;
 	  pos.z = (map[5].transform.localPosition.z - 3* size);
 	  map[5].transform.localPosition = pos;
 	  map[5].gameObject.name = "4";
 	  
 	  map[3].gameObject.name = "5";
 	  
 	  map[4].gameObject.name = "6";
 	  
 	  pos = map[8].transform.localPosition;
 	  pos.z = (map[8].transform.localPosition.z - 3 * size);
 	  map[8].transform.localPosition = pos;
 	  map[8].gameObject.name = "7";
 	  
 	  map[6].gameObject.name = "8";
 	  
 	  map[7].gameObject.name = "9";
 SortArray (map);
 	 
 	 
}

/// <summary>
/// Mirror of moveleft: the left column moves by +3*size in z to become the right column.
/// </summary>
public void moveright(){
 	Vector3 pos = map[0].transform.localPosition;
 	pos.z = (map[0].transform.localPosition.z + 3 * size);
 	map[0].transform.localPosition = pos;
 	map[0].gameObject.name = "3";
 	
 	map[2].gameObject.name = "2"; 
 	
 	map[1].gameObject.name = "1";
 	
 	pos = map[3].transform.localPosition;
 	pos.z = (map[3].transform.localPosition.z + 3 * size);
 	map[3].transform.localPosition = pos;
 	map[3].gameObject.name = "6";
 	
 	map[5].gameObject.name = "5"; 
 	
 	map[4].gameObject.name = "4";
 	
 	pos = map[6].transform.localPosition;
 	pos.z = (map[6].transform.localPosition.z +3 * size);
 	map[6].transform.localPosition = pos;
 	map[6].gameObject.name = "9";
 	
 	map[8].gameObject.name = "8"; 
 	
 	map[7].gameObject.name = "7";
 
 SortArray (map);
 }
 
 
 /// <summary>
 /// Moves the bottom row (tiles 7, 8 and 9) by +3*size in x so it becomes the top row, and renames
 /// the rest one row down.
 /// </summary>
 public void top(){
 	
    Vector3 pos = map[6].transform.localPosition;
    pos.x = (map[6].transform.localPosition.x + 3 * size);
    map[6].transform.localPosition = pos;
 	map[6].gameObject.name = "1";
 	
 	map[3].gameObject.name = "7";
 	
 	map[0].gameObject.name = "4";
 	
 	pos = map[7].transform.localPosition;
 	pos.x = (map[7].transform.localPosition.x + 3 * size);
 	map[7].transform.localPosition = pos;
 	map[7].gameObject.name = "2";
 	
 	map[4].gameObject.name = "8";
 	
 	map[1].gameObject.name = "5";
 	
 	pos = map[8].transform.localPosition;
 	pos.x = (map[8].transform.localPosition.x + 3 * size);
 	map[8].transform.localPosition = pos;
 	map[8].gameObject.name = "3";
 	
 	map[5].gameObject.name = "9";
 	
 	map[2].gameObject.name = "6";
 	
 	SortArray (map);
 }
 
 /// <summary>
 /// Moves the top row by -3*size in x so it becomes the bottom row. The old middle row is renamed
 /// to the top row and the old bottom row to the middle row.
 /// </summary>
 public void down(){
 	
 	Vector3 pos = map[0].transform.localPosition;
 	pos.x = (map[0].transform.localPosition.x - 3 * size);
 	map[0].transform.localPosition = pos;
 	map[3].gameObject.name = "1";
 	
 	map[6].gameObject.name = "4";
 	
 	map[0].gameObject.name = "7";
 	
 	pos = map[1].transform.localPosition;
 	pos.x = (map[1].transform.localPosition.x -3* size);
 	map[1].transform.localPosition = pos;
 	map[4].gameObject.name = "2";
 	
 	map[7].gameObject.name = "5";
 	
 	map[1].gameObject.name = "8";
 	
 	pos = map[2].transform.localPosition;
 	pos.x = (map[2].transform.localPosition.x - 3* size);
 	map[2].transform.localPosition = pos;
 	map[5].gameObject.name = "3";
 	
 	map[8].gameObject.name = "6";
 	
 	map[2].gameObject.name = "9";
 	
 	SortArray (map);
 }
 
 
 /// <summary>
 /// Exchange sort that reorders the passed array in place by name. For nine single-digit names,
 /// that takes 36 comparisons.
 /// </summary>
 public void SortArray (GameObject[] goArray)
     {
         GameObject tempGo = null;
         int i;
         int j;
         for(i = 0;i<goArray.Length;i++)
         {
             for(j=(i+1);j<goArray.Length;j++)
             {
                 if(string.Compare(goArray[i].name, goArray[j].name)>0)
                 {
                     tempGo = goArray[i];
                     goArray[i] = goArray[j];
                     goArray[j] = tempGo;
                 }
             }
         }
     }
   }

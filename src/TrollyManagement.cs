/*
 * Holds fixed configuration tables as public fields and has no methods. Most tables have twenty
 * rows or columns, one for each entry of levelToLoad. arrowDistance has four rows, and AiAnimal
 * and levelCoinTarget each hold a single row of thirteen values. The two-dimensional tables have
 * four identical rows of twenty columns.
 */
using UnityEngine;

public class TrollyManagement : MonoBehaviour
{
    /// <summary>
    /// Four rows of one offset each. Rows 1 to 3 are identical, and row 0 differs only in its y
    /// value, 1.7 instead of 1.62.
    /// </summary>
    public Vector3[][] arrowDistance = { new Vector3[] { new Vector3(0, 1.7f, -.6f) }, new Vector3[] { new Vector3(0, 1.62f, -.6f) }, new Vector3[] { new Vector3(0, 1.62f, -.6f) }, new Vector3[] { new Vector3(0, 1.62f, -.6f) } };
    /// <summary>
    /// Twenty entries holding each number from 1 to 20 exactly once, in a mixed order, so entry 0
    /// gives 1 and entry 2 gives 6.
    /// </summary>
    public int[] levelToLoad = new int[] { 1, 3, 6, 4, 5, 2, 8, 14, 7, 10, 12, 11, 18, 9, 15, 16, 17, 13, 19, 20 };
    /// <summary>
    /// Twenty single-element rows where row i holds i. Row 0 is created as new int[1], so it holds
    /// the default value 0.
    /// </summary>
    public int[][] propsPosition = new int[][] { new int[1], new int[]{ 1 }, new int[] { 2 }, 
        new int[] { 3 }, new int[] { 4 }, new int[] { 5 },
        new int[] { 6 }, new int[] { 7 }, new int[] { 8 }, 
        new int[] { 9 }, new int[] { 10 }, new int[] { 11 },
        new int[] { 12 }, new int[] { 13 }, new int[] { 14 },
        new int[] { 15 }, new int[] { 16 }, new int[] { 17 },
        new int[] { 18 }, new int[] { 19 }
    };
    /// <summary>
    /// One row of thirteen values, the same values as levelCoinTarget.
    /// </summary>
    public int[][] AiAnimal = {new int[] { 34, 58, 70, 58, 41, 60, 125, 120, 125, 173, 166, 166, 204}
                              };
    /// <summary>
    /// Only row 0 exists, so any other first index throws IndexOutOfRangeException.
    /// </summary>
    public int[][] levelCoinTarget = {new int[] { 34, 58, 70, 58, 41, 60, 125, 120, 125, 173, 166, 166, 204}
                              };
    /// <summary>
    /// Twenty rows whose lengths rise from two to six. The first nine rows list the values 0 to 21
    /// in order without repeats. Later rows reuse values between 0 and 26, for example row 12 holds
    /// 23, 10, 26 and 21.
    /// </summary>
    public int[][] levelPath = {
                                    new int[]{0, 1},
                                    new int[]{2, 3},
                                    new int[]{4, 5},
                                    new int[]{6, 7},
                                    new int[]{8, 9},
                                    new int[]{10, 11, 12},
                                    new int[]{13, 14, 15},
                                    new int[]{16, 17, 18},
                                    new int[]{19,20,21},
                                   new int[]{1,22,4},          
                                   new int[]{3,9,24,1},
                                   new int[]{6,3,20,17},
                                   new int[]{23,10,26,21},
                                   new int[]{23,2,3,20},
                                   new int[]{18,17,13,11},    
                                   new int[]{16,23,19,24,18},
                                   new int[]{3,24,14,0,13},
                                   new int[]{24,9,10,8,11},
                                   new int[]{5,10,23,2,12,3},
                                   new int[]{17,14,25,7,23,10}
    };
    /// <summary>
    /// Element 0 of every row is the row index plus one, so row 10 starts with 11. The values after
    /// it range from 0 to 6.
    /// </summary>
    public int[][] levelAnimalType = {
                                  new int[] { 1,0 },
                                  new int []{ 2,1 },
                                  new int []{ 3,2 },
                                  new int []{ 4,3 },
                                  new int []{ 5,4 },
                                new int[] { 6,5,6 },
                                new int[] { 7,0,6 },
                                new int[] { 8,1,5 },
                                new int[] { 9,2,4},
                                new int[] { 10,3,6},
                                new int[] { 11,1,2,4,3 },
                                new int[] { 12,3,2,4,0},
                                new int[] { 13,0,1,2,4},
                                new int[] { 14,0,2,1,3},
                                new int[] { 15,4,2,3,1 },
                                new int[] { 16,0,3,1,2 },
                                new int[] { 17,4,5,1,0},
                                new int[] { 18,0,2,1,3 },
                                new int[] { 19,1,4,0,2,3},
                                new int[] { 20,0,1,3,5,4}, 
    };
    /// <summary>
    /// As in levelAnimalType, element 0 is the row index plus one, for example 13 in row 12. The
    /// values after it range from 1 to 12.
    /// </summary>
    public int[][] animalwaypoints = {
                                new int[] { 1, 1 },
                                new int[] { 2, 2 },
                                new int[] { 3, 3 },
                                new int[] { 4, 4 },
                                new int[] { 5, 5 },
                                new int[] { 6, 6, 6 },
                                new int[] { 7, 12, 6 },
                                new int[] { 8, 6, 10 },
                                new int[] { 9, 5, 5 },
                                new int[] { 10, 1, 5 },
                                new int[] { 11, 2, 9, 1, 8 },
                                new int[] { 12, 2, 2, 6, 4 },
                                new int[] { 13, 3, 1, 4 },
                                new int[] { 14, 2, 2, 3 },
                                new int[] { 15, 6, 2, 1 },
                                new int[] { 16, 6, 6, 7, 5},
                                new int[] { 17, 7, 7, 1, 4 },
                                new int[] { 18, 5, 2, 1, 6 },
                                new int[] { 19, 2, 5, 2, 1, 2, 1 },
                                new int[] { 20, 1, 1, 1, 5, 2 },
                            };
    /// <summary>
    /// Indexed as [row, column], where GetLength(0) is 4 and GetLength(1) is 20. All four rows are
    /// identical, and columns 0 to 4 hold 0.
    /// </summary>
    public int[,] levelTimer = {
                            { 0, 0, 0, 0, 0, 2, 25, 5, 5, 15, 100, 80, 140, 100, 190, 150, 150, 170, 190, 190},
                            { 0, 0, 0, 0, 0, 2, 25, 5, 5, 15, 100, 80, 140, 100, 190, 150, 150, 170, 190, 190},
                            { 0, 0, 0, 0, 0, 2, 25, 5, 5, 15, 100, 80, 140, 100, 190, 150, 150, 170, 190, 190},
                            { 0, 0, 0, 0, 0, 2, 25, 5, 5, 15, 100, 80, 140, 100, 190, 150, 150, 170, 190, 190},
                              };
    /// <summary>
    /// Has the same four-by-twenty shape as levelTimer, again with identical rows. For example,
    /// column 5 gives 2 in levelTimer and 10 here, and column 0 gives 0 there and 5 here.
    /// </summary>
    public int[,] extraTime = {
                            { 5, 0, 1, 2, 8, 10, 20, 10, 15, 20, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50},
                            { 5, 0, 1, 2, 8, 10, 20, 10, 15, 20, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50},
                            { 5, 0, 1, 2, 8, 10, 20, 10, 15, 20, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50},
                            { 5, 0, 1, 2, 8, 10, 20, 10, 15, 20, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50},
                              };
}

/*
 * Void delegate signatures taking nothing, a bool, a char, a string, or one, two or three ints;
 * HistogramView uses SetFunction to marshal its redraw.
 */
namespace Gardetix.TeldaLor.Pcsw.View
{
     public delegate void SetFunction();
     public delegate void SetBooleanFunction(bool value1);
     public delegate void SetCharFunction(char key);
     public delegate void SetStringFunction(string txt);
     public delegate void SetFunctionInt(int value1);        
     public delegate void SetFunction3Int(int value1, int value2, int value3);
     public delegate void SetFunction2Int(int value1, int value2);        

}

/// <summary>
/// One road piece: the theme it belongs to, its shape and its index among the theme's pieces of
/// that shape.
/// </summary>
public class RoadID
{
    public RoadID(int _themeID, RoadShapeType _shapeType, int _index)
    {
        ThemeID = _themeID;
        ShapeType = _shapeType;
        Index = _index;
    }

    public int ThemeID { get; private set; }

    public RoadShapeType ShapeType { get; private set; }

    public int Index { get; private set; }

    public override string ToString()
    {
        return ThemeID + "_" + ShapeType + "_" + Index;
    }
}

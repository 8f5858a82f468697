/// <summary>
/// One row of CSV/SuitResourcesPath: the texture a hero's suit wears.
/// </summary>
public class SuitResourcePath
{
    public string RoleTypeName;
    public int SuitIndex;
    public string TexPath;
}

/*
 * Video layouts: Normal as 0, then side-by-side and top-and-bottom transparent layouts.
 */
namespace easyar
{
    /// <summary>VideoType.</summary>
    public enum VideoType
    {
        Normal = 0,
        TransparentSideBySide = 1,
        TransparentTopAndBottom = 2
    }
}

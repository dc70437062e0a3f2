namespace DialogoBuilderLib
{
    /// <summary>
    /// Strumenti del Painter (IPainterTool.getTool); i valori sono quelli delle costanti Painter.STROKE_*.
    /// </summary>
    public enum ENUM_PAINT_TOOL
    {
        PAINT_TOOL_FREEHAND = 1,
        PAINT_TOOL_LINE = 3,
        PAINT_TOOL_SQUARE = 4,
        PAINT_TOOL_OVAL = 5,
        PAINT_TOOL_FILL = 7
    }
}

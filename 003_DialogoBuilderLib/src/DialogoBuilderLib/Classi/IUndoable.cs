/*
 * Contract for an undoable command, with hooks for its removal from the undo or redo stacks.
 */
namespace DialogoBuilderLib
{
    public interface IUndoComand
    {
        void undo();
        void redo();
        bool canUndo();
        bool canRedo();
        void OnDeleteFromUndoStack();
        void OnDeleteFromRedoStack();
    }
}

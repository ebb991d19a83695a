// Stand-in for the maker's ZenriVel.DotNetShared library (not available): its undo/redo stacks.
namespace ZenriVel.DotNetShared.UndoRedoManager;

/// <summary>
/// Undo and redo stacks of steps. Each step is the list of actions pushed outside a transaction (one action) or within
/// one (all of them); undoing or redoing a step runs its actions newest first. The actions push their own reverse: a push
/// made while undoing goes to the redo stack, one made while redoing goes to the undo stack, any other goes to the undo
/// stack and empties the redo stack. Everything one undo or redo pushes becomes a single step.
/// </summary>
public class UndoRedoManager
{
    private readonly Stack<List<Action>> undoStack = new();
    private readonly Stack<List<Action>> redoStack = new();
    private List<Action> pending = [];
    private int transactionDepth;
    private bool undoing;
    private bool redoing;

    public event EventHandler<UndoRedoStatusEventArgs>? UndoStackStatusChanged;

    public event EventHandler<UndoRedoStatusEventArgs>? RedoStackStatusChanged;

    public bool HasUndoOperations => undoStack.Count > 0;

    public bool HasRedoOperations => redoStack.Count > 0;

    public void Push<T>(Action<T> action, T parameter, string description = "")
    {
        if (transactionDepth > 0)
        {
            pending.Add(() => action(parameter));
        }
        else
        {
            AddStep([() => action(parameter)]);
        }
    }

    public void Undo()
    {
        if (undoStack.Count == 0) return;

        List<Action> step = undoStack.Pop();
        OnUndoStackStatusChanged();
        undoing = true;
        try
        {
            Run(step);
        }
        finally
        {
            undoing = false;
        }
    }

    public void Redo()
    {
        if (redoStack.Count == 0) return;

        List<Action> step = redoStack.Pop();
        OnRedoStackStatusChanged();
        redoing = true;
        try
        {
            Run(step);
        }
        finally
        {
            redoing = false;
        }
    }

    public void ClearUndoRedo()
    {
        undoStack.Clear();
        redoStack.Clear();
        OnUndoStackStatusChanged();
        OnRedoStackStatusChanged();
    }

    /// <summary>Collects every push until the returned object is disposed into one step. Transactions may nest.</summary>
    public IDisposable StartTransaction(string description)
    {
        BeginTransaction();
        return new Transaction(this);
    }

    private void Run(List<Action> step)
    {
        BeginTransaction();
        try
        {
            for (int i = step.Count - 1; i >= 0; i--)
            {
                step[i]();
            }
        }
        finally
        {
            EndTransaction();
        }
    }

    private void BeginTransaction()
    {
        if (transactionDepth++ == 0) pending = [];
    }

    private void EndTransaction()
    {
        if (--transactionDepth > 0 || pending.Count == 0) return;

        List<Action> step = pending;
        pending = [];
        AddStep(step);
    }

    private void AddStep(List<Action> step)
    {
        if (undoing)
        {
            redoStack.Push(step);
            OnRedoStackStatusChanged();
        }
        else
        {
            undoStack.Push(step);
            OnUndoStackStatusChanged();
            if (!redoing && redoStack.Count > 0)
            {
                redoStack.Clear();
                OnRedoStackStatusChanged();
            }
        }
    }

    private void OnUndoStackStatusChanged() => UndoStackStatusChanged?.Invoke(this, new UndoRedoStatusEventArgs(HasUndoOperations));

    private void OnRedoStackStatusChanged() => RedoStackStatusChanged?.Invoke(this, new UndoRedoStatusEventArgs(HasRedoOperations));

    public class UndoRedoStatusEventArgs : EventArgs
    {
        public UndoRedoStatusEventArgs(bool hasItems)
        {
            HasItems = hasItems;
        }

        /// <summary>Whether the stack that changed holds any steps now.</summary>
        public bool HasItems { get; }
    }

    private sealed class Transaction : IDisposable
    {
        private UndoRedoManager? manager;

        public Transaction(UndoRedoManager manager)
        {
            this.manager = manager;
        }

        public void Dispose()
        {
            manager?.EndTransaction();
            manager = null;
        }
    }
}

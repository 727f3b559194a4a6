namespace Zenvavan.Operation
{
    /// <summary>An action run for its effect.</summary>
    public interface ICommand
    {
        void Execute();
    }

    /// <summary>A step that gives back a result.</summary>
    public interface IOperation<T>
    {
        T Execute();
    }

    public class Operator
    {
        /// <summary>Runs the operation and returns this operator, so steps can be chained.</summary>
        public Operator RunOperation<T>(IOperation<T> operation, out T result)
        {
            result = operation.Execute();
            return this;
        }
    }
}

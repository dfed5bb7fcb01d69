namespace MvcApplication4.Models
{
    /// <summary>
    /// Wraps the value that getBrand answers, so that the JSON carries it under "result".
    /// </summary>
    public class customJsonResult<T>
    {
        public customJsonResult(T result)
        {
            this.result = result;
        }

        public T result { get; set; }
    }
}

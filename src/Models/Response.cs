namespace CatalogoRalleLix.Models
{
    /// <summary>
    /// Answer of every ApiService call; Result holds the downloaded value when IsSuccess is true.
    /// </summary>
    public class Response
    {
        public bool IsSuccess { get; set; }

        public string Message { get; set; }

        public object Result { get; set; }
    }
}

namespace CatalogoRalleLix.Models
{
    /// <summary>
    /// One vehicle of the buyer's guide with its years in runs, e.g. "98-00, 2004".
    /// </summary>
    public class ResultadoGuiaComprador
    {
        public int Id { get; set; }

        public string Marca { get; set; }

        public string Modelo { get; set; }

        public string Motor { get; set; }

        public string Anos { get; set; }
    }
}

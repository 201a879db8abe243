namespace CatalogoRalleLix.Models
{
    /// <summary>
    /// One step of the vehicle drill-down: Nivel tells how many of Marca, Modelo, Ano and Motor
    /// are chosen, and Mostrar is the text shown for the row.
    /// </summary>
    public class Filtros
    {
        public int Id { get; set; }

        public int Nivel { get; set; }

        public string Mostrar { get; set; }

        public string Marca { get; set; }

        public string Modelo { get; set; }

        public int Ano { get; set; }

        public string Motor { get; set; }
    }
}

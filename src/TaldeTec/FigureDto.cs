namespace TaldeTec
{
    /// <summary>
    /// 图鉴: one figure card of an explore as PopFigure shows it.
    /// </summary>
    public class FigureDto
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string FigurePicture { get; set; }

        public FigureType FigureType { get; set; }

        public bool IsObtain { get; set; }
    }
}

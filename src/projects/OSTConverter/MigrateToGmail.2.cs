namespace QuameDor.projects.OSTConverter
{
    public partial class MigrateToGmail
    {
        /// <summary>
        /// Read by the main window when this form closes: it disposes the form when the title
        /// equals the one it looks for. Nothing in this form sets it.
        /// </summary>
        public string box_title { get; set; }
    }
}

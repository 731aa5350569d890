// Stand-in for ADOX, the ADO Extensions COM library of Windows, which no registry serves.
// Only what the form's Export2Access calls is here. Creating the .mdb needs the Jet OLE DB
// provider and COM, which exist only on Windows: this Catalog keeps the connection it is given
// and creates no database.
namespace ADOX
{
    public class Catalog
    {
        /// <summary>
        /// The connection the catalog was created with.
        /// </summary>
        public object ActiveConnection { get; set; }

        /// <summary>
        /// Takes the connection string of the new database as the active connection.
        /// </summary>
        public object Create(string connectString)
        {
            ActiveConnection = connectString;
            return ActiveConnection;
        }
    }
}

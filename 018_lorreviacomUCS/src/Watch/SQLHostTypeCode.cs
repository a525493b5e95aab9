namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// Kind of SQL Server a connection of UCSSQLServerWatch.ini watches (field 28 of a DBInformations
    /// line, as its number); the panel (023) names the same kinds None, Azure and AmazonRDS.
    /// </summary>
    public enum SQLHostTypeCode : int
    {
        Local_SQLServer = 100,
        Azure_SQLServer = 200,
        RDS_SQLServer = 300,
        None = Local_SQLServer,
        Azure = Azure_SQLServer,
        AmazonRDS = RDS_SQLServer,
    }
}

/*
 * Exposes eleven entity tables through Entity Framework Core, with the database options supplied
 * by the caller. Each entity class sets up its own table mapping: OnModelCreating passes the one
 * shared ModelBuilder to every entity's static ConfigureModelBuilder in turn. An optional logger
 * is kept for code that uses the context.
 */
using Microsoft.Extensions.Logging;

using Microsoft.EntityFrameworkCore;

using MiriLor.DatabaseORM.Objects.Common;


namespace MiriLor.DatabaseORM
{
    public class CommonDbContext : DbContext
    {
        #region Construction
        //===========================================================================
        //                              construction

        public ILogger<CommonDbContext> Logger { get; private set; }

        /// <summary>
        /// Chosen when a logger can be supplied; it is the only place Logger gets set.
        /// </summary>
        public CommonDbContext (ILogger<CommonDbContext> logger, DbContextOptions<CommonDbContext> options)
        : base(options)
        {
            Logger = logger;
        }

        /// <summary>
        /// Logger stays null with this constructor, so any code that reads Logger must allow for
        /// null.
        /// </summary>
        public CommonDbContext (DbContextOptions<CommonDbContext> options)
        : base(options)
        {
        }
        #endregion


        //===========================================================================
        //                              DbSets


        public DbSet<CdbAuth>           CdbAuths            { get; set; }
        public DbSet<CdbContract>       CdbContracts        { get; set; }
        public DbSet<CdbControl>        CdbControls         { get; set; }
        public DbSet<CdbDevice>         CdbDevices          { get; set; }
        public DbSet<CdbMasterDevice>   CdbMasterDevices    { get; set; }
        public DbSet<CdbZendazaControl>    CdbZendazaControls     { get; set; } 
        public DbSet<CdbProcess>        CdbProcesses        { get; set; }
        public DbSet<CdbReseed>         CdbReseeds          { get; set; }
        public DbSet<CdbRpc>            CdbRpcs             { get; set; }
        public DbSet<CdbSmsLog>         CdbSmsLogs          { get; set; }
        public DbSet<CdbUserDevice>     CdbUserDevices      { get; set; }
        #region Creating



        /// <summary>
        /// Entity Framework Core calls this when it builds the model, not on every query. Each
        /// DbSet above has its matching ConfigureModelBuilder call here. A new entity needs both a
        /// DbSet and a call here, or its mapping is skipped.
        /// </summary>
        protected override void OnModelCreating (ModelBuilder modelBuilder)
        {
            CdbAuth.ConfigureModelBuilder(modelBuilder);
            CdbContract.ConfigureModelBuilder(modelBuilder);
            CdbControl.ConfigureModelBuilder(modelBuilder);
            CdbDevice.ConfigureModelBuilder(modelBuilder);
            CdbMasterDevice.ConfigureModelBuilder(modelBuilder);
            CdbZendazaControl.ConfigureModelBuilder(modelBuilder);
            CdbProcess.ConfigureModelBuilder(modelBuilder);
            CdbReseed.ConfigureModelBuilder(modelBuilder);
            CdbRpc.ConfigureModelBuilder(modelBuilder);
            CdbSmsLog.ConfigureModelBuilder(modelBuilder);
            CdbUserDevice.ConfigureModelBuilder(modelBuilder);
        }
        #endregion
    }
}

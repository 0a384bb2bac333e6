/*
 * Entity Framework context over the login database, with one set per login table. Each entity
 * class maps its own table and key through a static ConfigureModelBuilder, and OnModelCreating
 * calls each of them.
 */
using MiriLor.DatabaseORM.Objects.Login;

namespace MiriLor.DatabaseORM
{
    /// <summary>
    /// Session over the login database (login_db): the libnss-pgsql account, group and password
    /// tables.
    /// </summary>
    public class LoginDbContext : DbContext
    {
        public LoginDbContext(DbContextOptions<LoginDbContext> options)
        : base(options)
        {
        }

        public DbSet<GroupTable> GroupTables { get; set; } = null!;
        public DbSet<PasswdTable> PasswdTables { get; set; } = null!;
        public DbSet<ShadowTable> ShadowTables { get; set; } = null!;
        public DbSet<UserGroup> UserGroups { get; set; } = null!;

        /// <summary>
        /// An entity added to this context also needs its ConfigureModelBuilder call here, or its
        /// table name and key are not applied.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            GroupTable.ConfigureModelBuilder(modelBuilder);
            PasswdTable.ConfigureModelBuilder(modelBuilder);
            ShadowTable.ConfigureModelBuilder(modelBuilder);
            UserGroup.ConfigureModelBuilder(modelBuilder);
        }
    }
}

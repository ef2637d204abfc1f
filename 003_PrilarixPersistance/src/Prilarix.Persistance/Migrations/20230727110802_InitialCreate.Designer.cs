using Prilarix.Persistance.Context;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Prilarix.Persistance.Migrations
{
    [DbContext(typeof(PrilarixDbContext))]
    [Migration("20230727110802_InitialCreate")]
    public partial class InitialCreate : Migration
    {
    }
}

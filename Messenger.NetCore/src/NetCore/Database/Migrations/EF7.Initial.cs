/*
 * Starts the migration history for MessengerDbContext: Up leaves the schema untouched and Down
 * removes every table that the designer model lists.
 */
using Messenger.NetCore.Database;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Messenger.NetCore.Database.Migrations
{
    public partial class EF7Initial : Migration
    {
        /// <summary>
        /// Empty, so applying this migration only records it in EF's migration history table; it
        /// suits a database whose tables already exist, and afterwards UpdateSchema finds nothing
        /// pending.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
          
        }

        /// <summary>
        /// Drops the thirteen tables in the model's order; the model declares no relationships
        /// between them, so the order of the drops is free.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "APIACCESS");

            migrationBuilder.DropTable(
                name: "CONFIGURATION");

            migrationBuilder.DropTable(
                name: "CRONTAB");

            migrationBuilder.DropTable(
                name: "EXTUSER");

            migrationBuilder.DropTable(
                name: "INBOUND");

            migrationBuilder.DropTable(
                name: "Log");

            migrationBuilder.DropTable(
                name: "MESSAGESTATES");

            migrationBuilder.DropTable(
                name: "NUMBERPOOL");

            migrationBuilder.DropTable(
                name: "OUTBOUND");

            migrationBuilder.DropTable(
                name: "SERVERLIST");

            migrationBuilder.DropTable(
                name: "STATUS");

            migrationBuilder.DropTable(
                name: "TASK");

            migrationBuilder.DropTable(
                name: "TMPEXPORT");
        }
    }
}

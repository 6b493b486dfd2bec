/*
 * Runs the repository, mapping, numbering and service classes once against a fresh SQLite file and
 * prints each result. The SQL Server provider name is registered to SqlServerStandInFactory first,
 * so the repository's and service's provider lookups open SQLite connections. The schema script
 * runs on a plain connection. The repository then inserts three rows, selects, runs a custom
 * select and updates one row. Finally the updated entity is mapped to the DTO and back, next
 * numbers are asked for two years, and one key set is deleted twice.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using AutoMapper;
using Microsoft.Data.Sqlite;
using norlaVio.Biz;
using norlaVio.Domain;
using norlaVio.Domain.DTOs;
using norlaVio.Interface.AutoMapperProfile;
using norlaVio.Repository;
using norlaVio.Service;
using Stubs;

var vProvider = "System.Data.SqlClient";
// A new GUID in the file name gives each run its own empty database.
var vConnectionString = "Data Source=" + Path.Combine(Path.GetTempPath(), "norlaVio-" + Guid.NewGuid() + ".db");
// Registration must come before any repository or service is built, because their constructors
// look the provider up by this name.
DbProviderFactories.RegisterFactory(vProvider, SqlServerStandInFactory.Instance);
using (var vConnection = new SqliteConnection(vConnectionString))
{
    vConnection.Open();
    var vCommand = vConnection.CreateCommand();
    // The schema script is read from the output folder, and the using block closes this connection
    // before the repository opens its own.
    vCommand.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "cysalinRptInputDataM.sql"));
    vCommand.ExecuteNonQuery();
}

using var vRepository = new cysalinRptInputDataMRepository(vConnectionString, vProvider);
foreach (var (vYear, vApplyNo) in new[] { (2024, 1), (2024, 2), (2025, 1) })
{
    // Self numbers come out as 10, 20 and 10, because they are ten times the apply number.
    var vRow = new cysalinRptInputDataM { cysalinYear = vYear, cysalinApplyNo = vApplyNo, cysalinApplySeq = 1, cysalinDecideNo = 1, cysalinDecideSeq = 1, cysalinSelfNum = 10m * vApplyNo, cysalinStartDate = new DateTime(vYear, 3, 1) };
    Console.WriteLine($"insert {vYear}-{vApplyNo}: {vRepository.Insert(vRow)} row");
}

// Only the year is given. Keys left out bind to NULL and match any row, so both 2024 rows come
// back.
var vSelected = vRepository.Select(new { cysalinYear = 2024 });
Console.WriteLine("select year 2024: " + string.Join(", ", vSelected.Select(r => $"{r.cysalinYear}-{r.cysalinApplyNo} self {r.cysalinSelfNum}")));

// All three rows pass self >= 10, and descending year puts 2025-1 first.
var vTable = vRepository.SelectAny("A.cysalinYear, A.cysalinApplyNo", "A.cysalinSelfNum >= @cysalinSelfNum", "A.cysalinYear DESC", new { cysalinSelfNum = 10m });
Console.WriteLine("select-any self >= 10, year desc: " + string.Join(", ", vTable.Rows.Cast<DataRow>().Select(r => $"{r[0]}-{r[1]}")));

var vFirst = vSelected[0];
vFirst.cysalinSelfNum = 15m;
// With null SET and WHERE, the repository's default update SQL runs, taking every parameter from
// the entity's own properties.
Console.WriteLine($"update 2024-1 self to 15: {vRepository.Update(vFirst, null, null)} row");

// The profile must be added before Map, because Map throws for a source and destination pair that
// was never registered.
Mapper.AddProfile(new cysalinRptInputDataMProfile());
var vDTO = Mapper.Map<cysalinRptInputDataMDTO>(vFirst);
var vBack = Mapper.Map<cysalinRptInputDataM>(vDTO);
Console.WriteLine($"map to DTO and back: DTO self {vDTO.cysalinSelfNum}, entity start {vBack.cysalinStartDate:yyyy-MM-dd}");

var vBiz = new norlaVioBase01();
// The tests expect the year's next apply number: 3 for 2024 here and 1 for a year with no rows.
Console.WriteLine($"getSystemNo 2024: {vBiz.getSystemNo(2024, vConnectionString)}, 2030: {vBiz.getSystemNo(2030, vConnectionString)}");

var vService = new tsbRptInputDataMService(vConnectionString, vProvider);
// The arguments are decide seq, apply no, year, apply seq and decide no. The second call finds
// nothing left and reports 0.
Console.WriteLine($"delete 2025-1 by keys: {vService.DeleteDataByKeys(1, 1, 2025, 1, 1)} row, again: {vService.DeleteDataByKeys(1, 1, 2025, 1, 1)} row");

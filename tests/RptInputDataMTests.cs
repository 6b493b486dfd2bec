/*
 * Checks the repository, mapping, numbering and service classes against a real SQLite file. xUnit
 * builds a new instance for each test, so each test gets its own database file, schema and four
 * seeded rows: 2024-1-1, 2024-2-1, 2024-2-2 and 2025-7-1, given as year, apply no and apply seq.
 * The repository connection opened in the constructor is closed by Dispose after the test. Rows
 * are compared column by column through reflection.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Linq;
using AutoMapper;
using Microsoft.Data.Sqlite;
using norlaVio.Biz;
using norlaVio.Domain;
using norlaVio.Domain.DTOs;
using norlaVio.Interface.AutoMapperProfile;
using norlaVio.Interface.Service;
using norlaVio.Repository;
using norlaVio.Service;
using Stubs;
using Xunit;

public class RptInputDataMTests : IDisposable
{
    private const string Provider = "System.Data.SqlClient";
    /// <summary>
    /// A per-instance GUID keeps each test's database separate.
    /// </summary>
    private readonly string ConnectionString = "Data Source=" + Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
    private readonly cysalinRptInputDataMRepository Repository;

    public RptInputDataMTests()
    {
        // Must run before the repository is built, because its constructor looks this provider
        // name up.
        DbProviderFactories.RegisterFactory(Provider, SqlServerStandInFactory.Instance);
        using (var vConnection = new SqliteConnection(ConnectionString))
        {
            vConnection.Open();
            var vCommand = vConnection.CreateCommand();
            vCommand.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "cysalinRptInputDataM.sql"));
            vCommand.ExecuteNonQuery();
        }
        Repository = new cysalinRptInputDataMRepository(ConnectionString, Provider);
        Repository.Insert(Row(2024, 1, 1));
        Repository.Insert(Row(2024, 2, 1));
        Repository.Insert(Row(2024, 2, 2));
        Repository.Insert(Row(2025, 7, 1));
    }

    public void Dispose()
    {
        Repository.Dispose();
    }

    /// <summary>
    /// Other-num total is 10.5 times the apply number, so Row(2024, 2, 1) gives 21. Self num equals
    /// the apply seq. The end date stays null and the real finish date carries 08:30, so NULLs and
    /// time parts are checked on the round trip.
    /// </summary>
    private static cysalinRptInputDataM Row(int pYear, int pApplyNo, int pApplySeq)
    {
        return new cysalinRptInputDataM
        {
            cysalinYear = pYear, cysalinApplyNo = pApplyNo, cysalinApplySeq = pApplySeq, cysalinDecideNo = 3, cysalinDecideSeq = 4,
            cysalinOtherNumTot = 10.5m * pApplyNo, cysalinSelfNum = pApplySeq, cysalinPeriodStart = new DateTime(pYear, 1, 1),
            cysalinPeriodEnd = new DateTime(pYear, 12, 31), cysalinExpFinishDate = new DateTime(pYear, 6, 30),
            cysalinRealFinishDate = new DateTime(pYear, 7, 1, 8, 30, 0), cysalinStartDate = new DateTime(pYear, 2, 1), cysalinEndDate = null
        };
    }

    private static object[] Columns(cysalinRptInputDataM pRow)
    {
        // Both sides of each comparison use the same reflection call, so values line up property
        // by property.
        return typeof(cysalinRptInputDataM).GetProperties().Select(p => p.GetValue(pRow)).ToArray();
    }

    [Fact]
    public void InsertThenSelectByAllKeysGivesAllColumns()
    {
        var vRows = Repository.Select(new { cysalinYear = 2024, cysalinApplyNo = 2, cysalinApplySeq = 1, cysalinDecideNo = 3, cysalinDecideSeq = 4 });
        // Assert.Single fails unless exactly one row matches all five keys.
        Assert.Equal(Columns(Row(2024, 2, 1)), Columns(Assert.Single(vRows)));
    }

    [Fact]
    public void SelectWithKeysLeftOutMatchesAnyRow()
    {
        // The three keys left out bind DBNull and match anything, so apply seqs 1 and 2 both
        // return.
        var vRows = Repository.Select(new { cysalinYear = 2024, cysalinApplyNo = 2 });
        Assert.Equal(new[] { 1, 2 }, vRows.Select(r => r.cysalinApplySeq).OrderBy(s => s));
    }

    [Fact]
    public void SelectAnyTakesSelectWhereAndOrder()
    {
        var vTable = Repository.SelectAny("A.cysalinApplyNo, A.cysalinApplySeq", "A.cysalinYear = @cysalinYear", "A.cysalinApplyNo DESC, A.cysalinApplySeq DESC", new { cysalinYear = 2024 });
        Assert.Equal(2, vTable.Columns.Count);
        // Descending apply no and then apply seq over the three 2024 rows gives 2-2, 2-1, 1-1.
        Assert.Equal(new[] { "2-2", "2-1", "1-1" }, vTable.Rows.Cast<System.Data.DataRow>().Select(r => r[0] + "-" + r[1]));
    }

    [Fact]
    public void UpdateByKeysThenWithSetAndWhere()
    {
        var vRow = Row(2024, 2, 1);
        vRow.cysalinSelfNum = 99m;
        vRow.cysalinEndDate = new DateTime(2024, 12, 1);
        // With no fragments every column is written, including the end date that was null.
        Assert.Equal(1, Repository.Update(vRow, null, null));
        Assert.Equal(Columns(vRow), Columns(Repository.Select(vRow).Single()));

        vRow.cysalinSelfNum = 5m;
        vRow.cysalinOtherNumTot = 1m;
        // The stored self num is now 99, so the < 10 filter matches nothing and 0 rows change.
        Assert.Equal(0, Repository.Update(vRow, "cysalinSelfNum = @cysalinSelfNum", "A.cysalinSelfNum < 10"));
        Assert.Equal(1, Repository.Update(vRow, "cysalinSelfNum = @cysalinSelfNum", "A.cysalinSelfNum > 10"));
        var vStored = Repository.Select(vRow).Single();
        Assert.Equal(5m, vStored.cysalinSelfNum);
        // The SET fragment wrote only self num, so the stored total stays at 21 (10.5 × 2) though
        // the entity holds 1.
        Assert.Equal(21m, vStored.cysalinOtherNumTot);
    }

    [Fact]
    public void DeleteWithWhere()
    {
        // Year binds to 2024 and the fragment narrows to apply seq 2, so only 2024-2-2 goes.
        Assert.Equal(1, Repository.Delete(new { cysalinYear = 2024 }, "A.cysalinApplySeq = 2"));
        // Select(null) binds every key as DBNull and returns all remaining rows.
        Assert.Equal(new[] { 1, 2, 7 }, Repository.Select(null).Select(r => r.cysalinApplyNo).OrderBy(n => n));
    }

    [Fact]
    public void ProfileMapsEntityToDtoAndBack()
    {
        Mapper.AddProfile(new cysalinRptInputDataMProfile());
        var vRow = Row(2024, 1, 1);
        var vDTO = Mapper.Map<cysalinRptInputDataMDTO>(vRow);
        // The time of day survives the copy to the DTO.
        Assert.Equal(vRow.cysalinRealFinishDate, vDTO.cysalinRealFinishDate);
        Assert.Equal(Columns(vRow), Columns(Mapper.Map<cysalinRptInputDataM>(vDTO)));
    }

    [Fact]
    public void GetSystemNoIsNextApplyNoOfTheYear()
    {
        // 2024 holds apply numbers up to 2, so the next is 3. 2023 has no rows, so it gives 1.
        Assert.Equal(3, new norlaVioBase01().getSystemNo(2024, ConnectionString));
        Assert.Equal(1, new norlaVioBase01().getSystemNo(2023, ConnectionString));
    }

    [Fact]
    public void ServiceDeletesRowByKeys()
    {
        ItsbRptInputDataMService vService = new tsbRptInputDataMService(ConnectionString, Provider);
        // These keys name row 2024-2-1, with decide no 3 and decide seq 4. The repeat finds
        // nothing and returns 0.
        Assert.Equal(1, vService.DeleteDataByKeys(4, 2, 2024, 1, 3));
        Assert.Equal(0, vService.DeleteDataByKeys(4, 2, 2024, 1, 3));
        // Apply seq 1 is left from 2024-1-1 and seq 2 from 2024-2-2.
        Assert.Equal(new[] { 1, 2 }, Repository.Select(new { cysalinYear = 2024 }).Select(r => r.cysalinApplySeq).OrderBy(s => s));
    }
}

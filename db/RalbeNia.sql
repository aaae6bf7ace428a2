-- RalbeNia schema (SQL Server): the tables and the view that the BLL reads.
create table Department
(
    DepartmentNo int primary key,
    DepartmentName nvarchar(50)
)
GO
create table Users
(
    UserNo int primary key,
    UserRole int,
    UserGroupId int,
    TelTypeId int,
    SexualityId int,
    PassWord nvarchar(50),
    Human_name nvarchar(50),
    DigtialPassId int,
    DepartmentNo int,
    BirthDay datetime,
    Alias nvarchar(50)
)
GO
create table MachineInfo
(
    MachineNo nvarchar(20) primary key,
    MachineLoc nvarchar(50),
    MachineId nvarchar(50)
)
GO
-- No is last: AttdanInfoBLL.AddOneInfo inserts the other nine values with no column list.
create table AttdanInfo
(
    TMNo nvarchar(20),
    EnNo int,
    Name nvarchar(50),
    GMNo int,
    Type int,
    Action int,
    Time datetime,
    TimeInterval int,
    IsPass nvarchar(10),
    No int identity(1,1) primary key
)
GO
-- A clock-in record with its employee, department and terminal.
create view V_AttInfo as
select u.UserNo, d.DepartmentNo, d.DepartmentName, u.Human_name, a.Time, a.TMNo, m.MachineLoc, a.Type, a.TimeInterval, a.IsPass
from AttdanInfo a
join Users u on a.EnNo = u.UserNo
join Department d on u.DepartmentNo = d.DepartmentNo
join MachineInfo m on a.TMNo = m.MachineNo
GO

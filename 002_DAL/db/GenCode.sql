-- GenCode 元数据库：项目、表、列、模型、DAL 类与函数，以及类型对照表 para
CREATE DATABASE GenCode
GO
USE GenCode
GO

-- 项目
CREATE TABLE Project (
    p_id int IDENTITY(1,1) PRIMARY KEY,
    p_name varchar(100) NOT NULL,
    p_dbconn varchar(500) NOT NULL,
    p_content text NULL,
    p_datetime datetime NOT NULL DEFAULT (getdate()),
    p_dbtype varchar(30) NULL
)
GO

-- 项目中的表
CREATE TABLE pTable (
    t_id int IDENTITY(1,1) PRIMARY KEY,
    t_name varchar(100) NOT NULL,
    p_id int NOT NULL REFERENCES Project(p_id)
)
GO

-- 表中的列
CREATE TABLE pColumns (
    c_id int IDENTITY(1,1) PRIMARY KEY,
    c_colid int NOT NULL,
    c_columnname varchar(100) NOT NULL,
    c_identity int NOT NULL,
    c_primarykey int NOT NULL,
    c_type varchar(50) NOT NULL,
    c_lenth int NOT NULL,
    c_precision int NOT NULL,
    c_digits int NOT NULL,
    c_CanNull int NOT NULL,
    c_defaultValue varchar(50) NULL,
    c_description varchar(100) NULL,
    t_id int NOT NULL REFERENCES pTable(t_id)
)
GO

-- 模型
CREATE TABLE Model (
    m_id int IDENTITY(1,1) PRIMARY KEY,
    m_name varchar(50) NOT NULL,
    m_table varchar(50) NOT NULL,
    p_id int NOT NULL REFERENCES Project(p_id)
)
GO

-- 模型的列
CREATE TABLE ModelColumns (
    mc_id int IDENTITY(1,1) PRIMARY KEY,
    mc_name varchar(50) NOT NULL,
    c_id int NOT NULL REFERENCES pColumns(c_id),
    m_id int NOT NULL REFERENCES Model(m_id)
)
GO

-- 模型间的关系：父模型 p_id、子模型 s_id 及其关联列
CREATE TABLE ModelRelation (
    mr_id int IDENTITY(1,1) PRIMARY KEY,
    p_id int NOT NULL REFERENCES Model(m_id),
    s_id int NOT NULL REFERENCES Model(m_id),
    p_cid int NOT NULL,
    s_cid int NOT NULL
)
GO

-- DAL 类
CREATE TABLE DAL (
    d_id int IDENTITY(1,1) PRIMARY KEY,
    d_name varchar(50) NOT NULL,
    p_id int NOT NULL REFERENCES Project(p_id)
)
GO

-- DAL 类的函数
CREATE TABLE [Function] (
    f_id int IDENTITY(1,1) PRIMARY KEY,
    f_level varchar(50) NOT NULL,
    f_state bit NOT NULL,
    f_name varchar(50) NOT NULL,
    f_type int NOT NULL,
    f_define varchar(500) NOT NULL,
    f_returntype varchar(50) NOT NULL,
    d_id int NOT NULL REFERENCES DAL(d_id),
    f_proctype int NOT NULL,
    f_inparatype int NULL,
    f_outparatype int NULL,
    f_sqlhelper varchar(50) NOT NULL DEFAULT ('')
)
GO

-- 函数的参数
CREATE TABLE Paramter (
    p_id int IDENTITY(1,1) PRIMARY KEY,
    p_type varchar(50) NOT NULL,
    p_name varchar(50) NOT NULL,
    f_id int NOT NULL REFERENCES [Function](f_id)
)
GO

-- 函数执行语句的输入参数
CREATE TABLE Parainput (
    pi_id int IDENTITY(1,1) PRIMARY KEY,
    f_id int NOT NULL REFERENCES [Function](f_id),
    p_name varchar(50) NOT NULL,
    p_type varchar(50) NOT NULL,
    p_lenth int NOT NULL,
    p_model varchar(50) NOT NULL
)
GO

-- 函数执行语句的输出列；存储过程的输出参数不对应表的列(c_id 为 0)
CREATE TABLE Paraoutput (
    po_id int IDENTITY(1,1) PRIMARY KEY,
    f_id int NOT NULL REFERENCES [Function](f_id),
    c_id int NOT NULL,
    p_name varchar(50) NOT NULL
)
GO

-- 执行方式(ProcType)与返回类型(TypeTrans)对应的 SqlHelper 方法
CREATE TABLE SQLHelp (
    pt_id int NOT NULL,
    tt_id int NOT NULL,
    sh_method varchar(50) NOT NULL,
    PRIMARY KEY (pt_id, tt_id)
)
GO

-- 系统类型
CREATE TABLE SysType (
    st_id int IDENTITY(1,1) PRIMARY KEY,
    st_name varchar(50) NOT NULL
)
GO

-- SQL 类型与 C# 类型对照
CREATE TABLE para (
    sqltype varchar(50) NOT NULL PRIMARY KEY,
    cstype varchar(50) NOT NULL,
    ncstype varchar(50) NOT NULL,
    sqldbtype varchar(50) NOT NULL,
    csreader varchar(50) NOT NULL,
    cspiefix varchar(10) NOT NULL,
    isvalue varchar(10) NOT NULL
)
GO

INSERT INTO para VALUES ('image', 'byte[]', 'byte[]', 'SqlDbType.Image', 'GetValue', 'img', 'false')
INSERT INTO para VALUES ('text', 'string', 'string', 'SqlDbType.Text', 'GetString', 'str', 'false')
INSERT INTO para VALUES ('ntext', 'string', 'string', 'SqlDbType.NText', 'GetString', 'str', 'false')
INSERT INTO para VALUES ('varchar', 'string', 'string', 'SqlDbType.VarChar', 'GetString', 'str', 'false')
INSERT INTO para VALUES ('char', 'string', 'string', 'SqlDbType.Char', 'GetString', 'str', 'false')
INSERT INTO para VALUES ('nvarchar', 'string', 'string', 'SqlDbType.NVarChar', 'GetString', 'str', 'false')
INSERT INTO para VALUES ('nchar', 'string', 'string', 'SqlDbType.NChar', 'GetString', 'str', 'false')
INSERT INTO para VALUES ('tinyint', 'byte', 'byte?', 'SqlDbType.TinyInt', 'GetByte', 'i', 'true')
INSERT INTO para VALUES ('smallint', 'short', 'short?', 'SqlDbType.SmallInt', 'GetInt16', 'i', 'true')
INSERT INTO para VALUES ('int', 'int', 'int?', 'SqlDbType.Int', 'GetInt32', 'i', 'true')
INSERT INTO para VALUES ('bigint', 'long', 'long?', 'SqlDbType.BigInt', 'GetInt64', 'i', 'true')
INSERT INTO para VALUES ('smalldatetime', 'DateTime', 'DateTime?', 'SqlDbType.SmallDateTime', 'GetDateTime', 'dt', 'true')
INSERT INTO para VALUES ('datetime', 'DateTime', 'DateTime?', 'SqlDbType.DateTime', 'GetDateTime', 'dt', 'true')
INSERT INTO para VALUES ('real', 'float', 'float?', 'SqlDbType.Real', 'GetFloat', 'f', 'true')
INSERT INTO para VALUES ('money', 'decimal', 'decimal?', 'SqlDbType.Money', 'GetDecimal', 'd', 'true')
INSERT INTO para VALUES ('decimal', 'decimal', 'decimal?', 'SqlDbType.Decimal', 'GetDecimal', 'd', 'true')
INSERT INTO para VALUES ('numeric', 'decimal', 'decimal?', 'SqlDbType.Decimal', 'GetDecimal', 'd', 'true')
INSERT INTO para VALUES ('smallmoney', 'decimal', 'decimal?', 'SqlDbType.SmallMoney', 'GetDecimal', 'd', 'true')
INSERT INTO para VALUES ('float', 'double', 'double?', 'SqlDbType.Float', 'GetDouble', 'Dl', 'true')
INSERT INTO para VALUES ('bit', 'bool', 'bool?', 'SqlDbType.Bit', 'GetBoolean', 'bl', 'true')
INSERT INTO para VALUES ('varbinary', 'byte[]', 'byte[]', 'SqlDbType.VarBinary', 'GetValue', 'bin', 'false')
INSERT INTO para VALUES ('binary', 'byte[]', 'byte[]', 'SqlDbType.Binary', 'GetValue', 'bin', 'false')
INSERT INTO para VALUES ('timestamp', 'byte[]', 'byte[]', 'SqlDbType.Timestamp', 'GetValue', 'bin', 'false')
INSERT INTO para VALUES ('uniqueidentifier', 'Guid', 'Guid?', 'SqlDbType.UniqueIdentifier', 'GetGuid', 'guid', 'true')
GO

INSERT INTO SysType (st_name) VALUES ('void')
INSERT INTO SysType (st_name) VALUES ('int')
INSERT INTO SysType (st_name) VALUES ('string')
INSERT INTO SysType (st_name) VALUES ('bool')
INSERT INTO SysType (st_name) VALUES ('DateTime')
INSERT INTO SysType (st_name) VALUES ('decimal')
INSERT INTO SysType (st_name) VALUES ('double')
INSERT INTO SysType (st_name) VALUES ('object')
INSERT INTO SysType (st_name) VALUES ('DataSet')
INSERT INTO SysType (st_name) VALUES ('SqlDataReader')
GO

-- ===== 项目 =====
CREATE PROCEDURE P_Model_ProjectInsert
    @v_p_id int OUTPUT,
    @v_p_name varchar(100),
    @v_p_dbconn varchar(500),
    @v_p_content text,
    @v_p_dbtype varchar(30)
AS
    INSERT INTO Project (p_name, p_dbconn, p_content, p_dbtype) VALUES (@v_p_name, @v_p_dbconn, @v_p_content, @v_p_dbtype)
    SET @v_p_id = SCOPE_IDENTITY()
GO

CREATE PROCEDURE P_Model_ProjectSelect
AS
    SELECT p_id, p_name, p_dbconn, ISNULL(p_content, ''), p_datetime, p_dbtype FROM Project ORDER BY p_id
GO

-- 关联级删除：项目的模型、DAL、表和列
CREATE PROCEDURE P_Model_projectDelete
    @v_p_id int
AS
    DELETE FROM Paraoutput WHERE f_id IN (SELECT f_id FROM [Function] WHERE d_id IN (SELECT d_id FROM DAL WHERE p_id = @v_p_id))
    DELETE FROM Parainput WHERE f_id IN (SELECT f_id FROM [Function] WHERE d_id IN (SELECT d_id FROM DAL WHERE p_id = @v_p_id))
    DELETE FROM Paramter WHERE f_id IN (SELECT f_id FROM [Function] WHERE d_id IN (SELECT d_id FROM DAL WHERE p_id = @v_p_id))
    DELETE FROM [Function] WHERE d_id IN (SELECT d_id FROM DAL WHERE p_id = @v_p_id)
    DELETE FROM DAL WHERE p_id = @v_p_id
    DELETE FROM ModelRelation WHERE p_id IN (SELECT m_id FROM Model WHERE p_id = @v_p_id) OR s_id IN (SELECT m_id FROM Model WHERE p_id = @v_p_id)
    DELETE FROM ModelColumns WHERE m_id IN (SELECT m_id FROM Model WHERE p_id = @v_p_id)
    DELETE FROM Model WHERE p_id = @v_p_id
    DELETE FROM pColumns WHERE t_id IN (SELECT t_id FROM pTable WHERE p_id = @v_p_id)
    DELETE FROM pTable WHERE p_id = @v_p_id
    DELETE FROM Project WHERE p_id = @v_p_id
GO

-- ===== 表 =====
CREATE PROCEDURE P_Model_pTableInsert
    @v_t_id int OUTPUT,
    @v_t_name varchar(100),
    @v_p_id int
AS
    INSERT INTO pTable (t_name, p_id) VALUES (@v_t_name, @v_p_id)
    SET @v_t_id = SCOPE_IDENTITY()
GO

CREATE PROCEDURE P_Model_pTableSelect
    @v_p_id int
AS
    SELECT t_id, t_name, p_id FROM pTable WHERE p_id = @v_p_id ORDER BY t_id
GO

-- ===== 列 =====
CREATE PROCEDURE P_Model_pColumnsInsert
    @v_c_colid int,
    @v_c_columnname varchar(100),
    @v_c_identity int,
    @v_c_primarykey int,
    @v_c_type varchar(50),
    @v_c_lenth int,
    @v_c_precision int,
    @v_c_digits int,
    @v_c_CanNull int,
    @v_c_defaultValue varchar(50),
    @v_c_description varchar(100),
    @v_t_id int
AS
    INSERT INTO pColumns (c_colid, c_columnname, c_identity, c_primarykey, c_type, c_lenth, c_precision, c_digits, c_CanNull, c_defaultValue, c_description, t_id)
    VALUES (@v_c_colid, @v_c_columnname, @v_c_identity, @v_c_primarykey, @v_c_type, @v_c_lenth, @v_c_precision, @v_c_digits, @v_c_CanNull, @v_c_defaultValue, @v_c_description, @v_t_id)
GO

CREATE PROCEDURE P_Model_pColumnsSelect
    @v_t_id int
AS
    SELECT c.c_id, c.c_colid, c.c_columnname, c.c_identity, c.c_primarykey, c.c_type, c.c_lenth, c.c_precision, c.c_digits, c.c_CanNull,
           ISNULL(c.c_defaultValue, ''), ISNULL(c.c_description, ''), c.t_id, t.t_name
    FROM pColumns c INNER JOIN pTable t ON c.t_id = t.t_id
    WHERE c.t_id = @v_t_id ORDER BY c.c_colid
GO

CREATE PROCEDURE P_Model_pColumnsSelectByPK
    @v_c_id int
AS
    SELECT c.c_id, c.c_colid, c.c_columnname, c.c_identity, c.c_primarykey, c.c_type, c.c_lenth, c.c_precision, c.c_digits, c.c_CanNull,
           ISNULL(c.c_defaultValue, ''), ISNULL(c.c_description, ''), c.t_id, t.t_name
    FROM pColumns c INNER JOIN pTable t ON c.t_id = t.t_id
    WHERE c.c_id = @v_c_id
GO

-- ===== 系统类型 =====
CREATE PROCEDURE P_Sys_GetSysType
AS
    SELECT st_id, st_name FROM SysType ORDER BY st_id
GO

-- ===== 模型 =====
CREATE PROCEDURE P_Model_ModelInsert
    @v_m_id varchar(50) OUTPUT,
    @v_m_name varchar(50),
    @v_m_table varchar(50),
    @v_p_id int
AS
    INSERT INTO Model (m_name, m_table, p_id) VALUES (@v_m_name, @v_m_table, @v_p_id)
    SET @v_m_id = SCOPE_IDENTITY()
GO

CREATE PROCEDURE P_Model_ModelSelect
    @v_p_id int
AS
    SELECT m_id, m_name, m_table, p_id FROM Model WHERE p_id = @v_p_id ORDER BY m_id
GO

CREATE PROCEDURE P_Model_ModelSelectByID
    @v_m_id int
AS
    SELECT m_id, m_name, m_table, p_id FROM Model WHERE m_id = @v_m_id
GO

CREATE PROCEDURE P_Model_GetByProID
    @p_id int
AS
    SELECT m_id, m_name, m_table, p_id FROM Model WHERE p_id = @p_id ORDER BY m_id
GO

-- 模型的子模型
CREATE PROCEDURE P_Model_GetSModel
    @v_m_id int
AS
    SELECT m.m_id, m.m_name, m.m_table, m.p_id FROM ModelRelation r INNER JOIN Model m ON r.s_id = m.m_id
    WHERE r.p_id = @v_m_id ORDER BY r.mr_id
GO

-- 模型所在表的 ID
CREATE PROCEDURE P_Model_TableSelectByMID
    @v_m_id int
AS
    SELECT t.t_id FROM Model m INNER JOIN pTable t ON t.t_name = m.m_table AND t.p_id = m.p_id WHERE m.m_id = @v_m_id
GO

CREATE PROCEDURE P_Model_ModelDelete
    @v_m_id int
AS
    DELETE FROM ModelRelation WHERE p_id = @v_m_id OR s_id = @v_m_id
    DELETE FROM ModelColumns WHERE m_id = @v_m_id
    DELETE FROM Model WHERE m_id = @v_m_id
GO

-- ===== 模型的列 =====
CREATE PROCEDURE P_Model_ModelColumnsInsert
    @v_mc_name varchar(50),
    @v_c_id int,
    @v_m_id int
AS
    INSERT INTO ModelColumns (mc_name, c_id, m_id) VALUES (@v_mc_name, @v_c_id, @v_m_id)
GO

CREATE PROCEDURE P_Model_pColumnsSelectByMID
    @v_m_id int
AS
    SELECT c.c_id, c.c_colid, mc.mc_name, c.c_identity, c.c_primarykey, c.c_type, c.c_lenth, c.c_precision, c.c_digits, c.c_CanNull,
           ISNULL(c.c_defaultValue, ''), ISNULL(c.c_description, ''), c.t_id
    FROM ModelColumns mc INNER JOIN pColumns c ON mc.c_id = c.c_id
    WHERE mc.m_id = @v_m_id ORDER BY c.c_colid
GO

-- 模型与子模型关联的列
CREATE PROCEDURE P_Model_pColumnsSelectFKByMID
    @v_m_id int
AS
    SELECT c.c_id, c.c_colid, c.c_columnname, c.c_identity, c.c_primarykey, c.c_type, c.c_lenth, c.c_precision, c.c_digits, c.c_CanNull,
           ISNULL(c.c_defaultValue, ''), ISNULL(c.c_description, ''), c.t_id
    FROM ModelRelation r INNER JOIN pColumns c ON r.p_cid = c.c_id
    WHERE r.p_id = @v_m_id ORDER BY r.mr_id
GO

CREATE PROCEDURE P_Model_pColumnsSelectNotInModelColumn
    @v_m_id int,
    @v_t_id int
AS
    SELECT c.c_id, c.c_colid, c.c_columnname, c.c_identity, c.c_primarykey, c.c_type, c.c_lenth, c.c_precision, c.c_digits, c.c_CanNull,
           ISNULL(c.c_defaultValue, ''), ISNULL(c.c_description, ''), c.t_id
    FROM pColumns c
    WHERE c.t_id = @v_t_id AND c.c_id NOT IN (SELECT c_id FROM ModelColumns WHERE m_id = @v_m_id) ORDER BY c.c_colid
GO

CREATE PROCEDURE P_Model_ModelColumnsDelete
    @v_mc_id int
AS
    DELETE FROM ModelColumns WHERE mc_id = @v_mc_id
GO

-- ===== 模型关系 =====
CREATE PROCEDURE P_Model_ModelRelationInsert
    @v_p_id int,
    @v_s_id int,
    @v_p_cid int,
    @v_s_cid int
AS
    INSERT INTO ModelRelation (p_id, s_id, p_cid, s_cid) VALUES (@v_p_id, @v_s_id, @v_p_cid, @v_s_cid)
GO

CREATE PROCEDURE P_Model_ModelRelationSelectByParentModelID
    @v_p_id int
AS
    SELECT r.mr_id, r.p_id, r.s_id, m.m_name, r.p_cid, r.s_cid FROM ModelRelation r INNER JOIN Model m ON r.s_id = m.m_id
    WHERE r.p_id = @v_p_id ORDER BY r.mr_id
GO

CREATE PROCEDURE P_Model_ModelRelationSelectByID
    @v_mr_id int
AS
    SELECT r.mr_id, r.p_id, r.s_id, m.m_name, r.p_cid, r.s_cid FROM ModelRelation r INNER JOIN Model m ON r.s_id = m.m_id
    WHERE r.mr_id = @v_mr_id
GO

CREATE PROCEDURE P_Model_ModelRelationUpdate
    @v_mr_id int,
    @v_p_id int,
    @v_s_id int,
    @v_p_cid int,
    @v_s_cid int
AS
    UPDATE ModelRelation SET p_id = @v_p_id, s_id = @v_s_id, p_cid = @v_p_cid, s_cid = @v_s_cid WHERE mr_id = @v_mr_id
GO

CREATE PROCEDURE P_Model_ModelRelationDelete
    @v_mr_id int
AS
    DELETE FROM ModelRelation WHERE mr_id = @v_mr_id
GO

-- ===== DAL 类 =====
CREATE PROCEDURE P_DAL_Insert
    @d_id int OUTPUT,
    @d_name varchar(50),
    @p_id int
AS
    INSERT INTO DAL (d_name, p_id) VALUES (@d_name, @p_id)
    SET @d_id = SCOPE_IDENTITY()
GO

CREATE PROCEDURE P_DAL_GetByProID
    @p_id int
AS
    SELECT d_id, d_name, p_id FROM DAL WHERE p_id = @p_id ORDER BY d_id
GO

CREATE PROCEDURE P_DAL_GetDalByPK
    @d_id int
AS
    SELECT d_id, d_name, p_id FROM DAL WHERE d_id = @d_id
GO

CREATE PROCEDURE P_DAL_GetFunctionByDalID
    @d_id int
AS
    SELECT f_id FROM [Function] WHERE d_id = @d_id ORDER BY f_id
GO

CREATE PROCEDURE P_DAL_Update
    @v_d_id int,
    @v_d_name varchar(50)
AS
    UPDATE DAL SET d_name = @v_d_name WHERE d_id = @v_d_id
GO

-- 删除 DAL 类及其函数；只计 DAL 本身的行数
CREATE PROCEDURE P_DAL_Delete
    @v_d_id int
AS
    SET NOCOUNT ON
    DELETE FROM Paraoutput WHERE f_id IN (SELECT f_id FROM [Function] WHERE d_id = @v_d_id)
    DELETE FROM Parainput WHERE f_id IN (SELECT f_id FROM [Function] WHERE d_id = @v_d_id)
    DELETE FROM Paramter WHERE f_id IN (SELECT f_id FROM [Function] WHERE d_id = @v_d_id)
    DELETE FROM [Function] WHERE d_id = @v_d_id
    SET NOCOUNT OFF
    DELETE FROM DAL WHERE d_id = @v_d_id
GO

-- ===== 函数 =====
CREATE PROCEDURE P_Function_insertBase
    @f_id int OUTPUT,
    @f_level varchar(50),
    @f_state bit,
    @f_name varchar(50),
    @f_type int,
    @f_define varchar(500),
    @f_returntype varchar(50),
    @d_id int,
    @f_proctype int,
    @f_inparatype int,
    @f_outparatype int,
    @f_sqlhelper varchar(50)
AS
    INSERT INTO [Function] (f_level, f_state, f_name, f_type, f_define, f_returntype, d_id, f_proctype, f_inparatype, f_outparatype, f_sqlhelper)
    VALUES (@f_level, @f_state, @f_name, @f_type, @f_define, @f_returntype, @d_id, @f_proctype, @f_inparatype, @f_outparatype, ISNULL(@f_sqlhelper, ''))
    SET @f_id = SCOPE_IDENTITY()
GO

CREATE PROCEDURE P_Function_GetFunctionByPK
    @v_f_id int
AS
    SELECT f_id, f_level, f_state, f_name, f_type, f_define, f_returntype, d_id, f_proctype, f_inparatype, f_outparatype, ISNULL(f_sqlhelper, '')
    FROM [Function] WHERE f_id = @v_f_id
GO

CREATE PROCEDURE P_Function_pFunctionUpdate
    @f_id int,
    @f_level varchar(50),
    @f_state bit,
    @f_name varchar(50),
    @f_type int,
    @f_define varchar(500),
    @f_returntype varchar(50),
    @f_proctype int,
    @f_inparatype int,
    @f_outparatype int,
    @f_sqlhelper varchar(50)
AS
    UPDATE [Function] SET f_level = @f_level, f_state = @f_state, f_name = @f_name, f_type = @f_type, f_define = @f_define,
        f_returntype = @f_returntype, f_proctype = @f_proctype, f_inparatype = @f_inparatype, f_outparatype = @f_outparatype,
        f_sqlhelper = ISNULL(@f_sqlhelper, '')
    WHERE f_id = @f_id
GO

-- 删除函数及其参数；只计函数本身的行数
CREATE PROCEDURE P_Function_Delete
    @v_f_id int
AS
    SET NOCOUNT ON
    DELETE FROM Paraoutput WHERE f_id = @v_f_id
    DELETE FROM Parainput WHERE f_id = @v_f_id
    DELETE FROM Paramter WHERE f_id = @v_f_id
    SET NOCOUNT OFF
    DELETE FROM [Function] WHERE f_id = @v_f_id
GO

-- 删除函数的输入、输出和函数参数，修改函数前调用
CREATE PROCEDURE P_Function_ParaDelect
    @v_f_id int
AS
    DELETE FROM Paraoutput WHERE f_id = @v_f_id
    DELETE FROM Parainput WHERE f_id = @v_f_id
    DELETE FROM Paramter WHERE f_id = @v_f_id
GO

CREATE PROCEDURE P_Function_GetinparaByPK
    @v_f_id int
AS
    SELECT pi_id, f_id, p_name, p_type, p_lenth, p_model FROM Parainput WHERE f_id = @v_f_id ORDER BY pi_id
GO

CREATE PROCEDURE P_Function_GetOutparaByPK
    @v_f_id int
AS
    SELECT o.c_id, ISNULL(c.c_colid, 0), ISNULL(c.c_columnname, o.p_name), ISNULL(c.c_identity, 0), ISNULL(c.c_primarykey, 0), ISNULL(c.c_type, ''),
           ISNULL(c.c_lenth, 0), ISNULL(c.c_precision, 0), ISNULL(c.c_digits, 0), ISNULL(c.c_CanNull, 0),
           ISNULL(c.c_defaultValue, ''), ISNULL(c.c_description, ''), ISNULL(c.t_id, 0)
    FROM Paraoutput o LEFT JOIN pColumns c ON o.c_id = c.c_id
    WHERE o.f_id = @v_f_id ORDER BY o.po_id
GO

CREATE PROCEDURE P_Parainput_Insert
    @v_f_id int,
    @v_p_name varchar(50),
    @v_p_type varchar(50),
    @v_p_lenth int,
    @v_p_model varchar(50)
AS
    INSERT INTO Parainput (f_id, p_name, p_type, p_lenth, p_model) VALUES (@v_f_id, @v_p_name, @v_p_type, @v_p_lenth, ISNULL(@v_p_model, ''))
GO

CREATE PROCEDURE P_Function_ParaoutputInsert
    @f_id int,
    @c_id int,
    @p_name varchar(50)
AS
    INSERT INTO Paraoutput (f_id, c_id, p_name) VALUES (@f_id, @c_id, @p_name)
GO

CREATE PROCEDURE P_Function_pParamterInsert
    @f_id int,
    @p_type varchar(50),
    @p_name varchar(50)
AS
    INSERT INTO Paramter (p_type, p_name, f_id) VALUES (@p_type, @p_name, @f_id)
GO

-- 执行方式与返回类型对应的 SqlHelper 方法
CREATE PROCEDURE P_Function_SQLHelpSelect
    @v_pt_id int,
    @v_tt_id int
AS
    SELECT sh_method FROM SQLHelp WHERE pt_id = @v_pt_id AND tt_id = @v_tt_id
GO

-- ===== 函数参数 =====
CREATE PROCEDURE P_Paramter_GetParamByFuncID
    @v_f_id int
AS
    SELECT p_id, p_type, p_name, f_id FROM Paramter WHERE f_id = @v_f_id ORDER BY p_id
GO

CREATE PROCEDURE P_Paramter_Insert
    @v_p_type varchar(50),
    @v_p_name varchar(50),
    @v_f_id int
AS
    INSERT INTO Paramter (p_type, p_name, f_id) VALUES (@v_p_type, @v_p_name, @v_f_id)
GO

CREATE PROCEDURE P_Paramter_Update
    @v_p_id int,
    @v_p_type varchar(50),
    @v_p_name varchar(50)
AS
    UPDATE Paramter SET p_type = @v_p_type, p_name = @v_p_name WHERE p_id = @v_p_id
GO

CREATE PROCEDURE P_Paramter_Delete
    @v_p_id int
AS
    DELETE FROM Paramter WHERE p_id = @v_p_id
GO

-- ProcType：7 ExecuteNonquery，8 ExecuteScalar，9 ExecuteReader，10 ExecuteDataset，11 SqlDataAdapterFill，12 Other
-- TypeTrans：0 NoResult，1 SingleValue，3 Model，4 IListModel
INSERT INTO SQLHelp VALUES (7, 0, 'ExecuteNonQuery')
INSERT INTO SQLHelp VALUES (12, 0, 'ExecuteNonQuery')
INSERT INTO SQLHelp VALUES (11, 0, 'ExecuteDataset')
INSERT INTO SQLHelp VALUES (8, 1, 'ExecuteScalar')
INSERT INTO SQLHelp VALUES (9, 4, 'ExecuteReader')
INSERT INTO SQLHelp VALUES (10, 4, 'ExecuteDataset')
INSERT INTO SQLHelp VALUES (9, 3, 'ExecuteReader')
GO

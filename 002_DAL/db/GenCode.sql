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

-- 函数执行语句的输出列
CREATE TABLE Paraoutput (
    po_id int IDENTITY(1,1) PRIMARY KEY,
    f_id int NOT NULL REFERENCES [Function](f_id),
    c_id int NOT NULL REFERENCES pColumns(c_id),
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

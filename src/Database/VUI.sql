-- Esquema de la base de datos VUI (y de DES, TEST y PROD): las tablas y los procedimientos almacenados
-- que llama Micro.servicios. Cada procedimiento es un solo SELECT que SQL Server y SQLite ejecutan igual.

CREATE TABLE UsuarioServicio (
    Usuario NVARCHAR(50) NOT NULL PRIMARY KEY,
    Pass NVARCHAR(100) NOT NULL
)
GO
CREATE TABLE Proceso (
    IdProceso INT NOT NULL PRIMARY KEY,
    Referencia NVARCHAR(50) NOT NULL,
    NombreProceso NVARCHAR(200) NOT NULL,
    Identificador NVARCHAR(50) NULL,
    IdClase NVARCHAR(20) NULL
)
GO
CREATE TABLE Encuesta (
    IdEncuesta INT NOT NULL PRIMARY KEY,
    Referencia NVARCHAR(50) NOT NULL,
    Identificacion NVARCHAR(20) NULL,
    Usuario NVARCHAR(100) NULL,
    Creado DATETIME NOT NULL,
    Modificado DATETIME NOT NULL,
    Fecha DATE NULL,
    Puntaje INT NULL,
    Opcion NVARCHAR(100) NULL
)
GO
CREATE TABLE Empleado (
    IdEmpleado INT NOT NULL,
    Nombre NVARCHAR(200) NOT NULL,
    Correo NVARCHAR(200) NULL,
    [Usuario Aura] NVARCHAR(100) NULL,
    Inactivo BIT NOT NULL,
    [No Ausente] BIT NOT NULL,
    [Institución] NVARCHAR(200) NULL,
    [Rama Superior] NVARCHAR(200) NULL,
    [Rama Superior 2] NVARCHAR(200) NULL,
    Cargo NVARCHAR(200) NULL,
    Location NVARCHAR(200) NULL
)
GO
CREATE TABLE Contacto (
    IdContacto INT NOT NULL PRIMARY KEY,
    Identificacion NVARCHAR(20) NOT NULL,
    Nombre NVARCHAR(200) NOT NULL,
    Correo NVARCHAR(200) NULL,
    _UserID INT NULL
)
GO
CREATE TABLE DocumentoProceso (
    Referencia NVARCHAR(50) NOT NULL,
    IdBiblioteca INT NOT NULL,
    Nombre NVARCHAR(200) NOT NULL,
    Contenido VARBINARY(MAX) NOT NULL
)
GO
CREATE PROCEDURE sp_ValidaToken @Usuario NVARCHAR(50), @Pass NVARCHAR(100)
AS
SELECT Usuario FROM UsuarioServicio WHERE Usuario = @Usuario AND Pass = @Pass
GO
CREATE PROCEDURE sp_Puntaje_NPS @FechaInicial DATE, @FechaFinal DATE
AS
SELECT Puntaje FROM Encuesta WHERE Puntaje IS NOT NULL AND Fecha BETWEEN @FechaInicial AND @FechaFinal
GO
CREATE PROCEDURE sp_NPS_Proceso @FechaInicial DATE, @FechaFinal DATE, @Nombre NVARCHAR(200)
AS
SELECT e.Puntaje FROM Encuesta e JOIN Proceso p ON p.Referencia = e.Referencia
WHERE e.Puntaje IS NOT NULL AND p.NombreProceso = @Nombre AND e.Fecha BETWEEN @FechaInicial AND @FechaFinal
GO
CREATE PROCEDURE sp_EncuestaSinContestar @FechaInicial DATE, @FechaFinal DATE, @IdClase VARCHAR(20)
AS
SELECT e.Creado, e.Modificado, e.Identificacion, e.Referencia, e.Usuario FROM Encuesta e JOIN Proceso p ON p.Referencia = e.Referencia
WHERE e.Puntaje IS NULL AND p.IdClase = @IdClase AND e.Creado BETWEEN @FechaInicial AND @FechaFinal
GO
CREATE PROCEDURE sp_EncuestaRepetida @FechaInicial DATE, @FechaFinal DATE
AS
SELECT Referencia, COUNT(*) AS Repeticiones, Opcion FROM Encuesta
WHERE Puntaje IS NOT NULL AND Fecha BETWEEN @FechaInicial AND @FechaFinal
GROUP BY Referencia, Opcion HAVING COUNT(*) > 1
GO
CREATE PROCEDURE sp_ConsultaCargoEmpleado @IdEmpleado INT
AS
SELECT Nombre, Correo, [Usuario Aura], Inactivo, [No Ausente], [Institución], [Rama Superior], [Rama Superior 2], Cargo, Location
FROM Empleado WHERE IdEmpleado = @IdEmpleado
GO
CREATE PROCEDURE sp_ConsultarDocumentoProceso @Referencia NVARCHAR(50), @IdBiblioteca NVARCHAR(20)
AS
SELECT Nombre, Contenido FROM DocumentoProceso WHERE Referencia = @Referencia AND IdBiblioteca = @IdBiblioteca
GO
CREATE PROCEDURE sp_NombreProceso @Referencia NVARCHAR(50)
AS
SELECT NombreProceso, Identificador, IdProceso FROM Proceso WHERE Referencia = @Referencia
GO
CREATE PROCEDURE sp_ConsultaIdProceso @Referencia NVARCHAR(50)
AS
SELECT IdProceso AS ID FROM Proceso WHERE Referencia = @Referencia
GO
CREATE PROCEDURE sp_UserIdExt @IdContacto INT
AS
SELECT _UserID FROM Contacto WHERE IdContacto = @IdContacto
GO
CREATE PROCEDURE sp_EmailContacto @Identificacion NVARCHAR(20)
AS
SELECT c.Nombre, c.Correo, (SELECT COUNT(*) FROM Contacto t WHERE t.Identificacion = @Identificacion) AS TotalRegistros
FROM Contacto c WHERE c.Identificacion = @Identificacion
GO
CREATE PROCEDURE sp_EmailRegistrado @Email NVARCHAR(200)
AS
SELECT COUNT(*) AS TotalRegistros FROM Contacto WHERE Correo = @Email HAVING COUNT(*) > 0
GO

-- Sample data for the SQL Server stand-in (SQLite syntax). The last-month rows use date('now') so that the
-- automatic NPS of the year and of last month has figures on any day.
INSERT INTO UsuarioServicio VALUES ('integracion', 'Integracion.2026');

INSERT INTO Proceso VALUES (101, 'REF-001', 'Inscripción de empresa', 'INS-2026-001', 'CL01');
INSERT INTO Proceso VALUES (102, 'REF-002', 'Permiso sanitario', 'PER-2026-002', 'CL02');
INSERT INTO Proceso VALUES (103, 'REF-003', 'Patente comercial', 'PAT-2026-003', 'CL01');

INSERT INTO Encuesta VALUES (1, 'REF-001', '3101123456', 'ana.mora', '2026-03-02 08:00:00', '2026-03-02 09:00:00', '2026-03-02', 10, 'Muy satisfecho');
INSERT INTO Encuesta VALUES (2, 'REF-001', '3101123456', 'ana.mora', '2026-03-03 08:00:00', '2026-03-03 09:00:00', '2026-03-03', 9, 'Muy satisfecho');
INSERT INTO Encuesta VALUES (3, 'REF-001', '114250987', 'luis.solis', '2026-03-04 08:00:00', '2026-03-04 09:00:00', '2026-03-04', 9, 'Muy satisfecho');
INSERT INTO Encuesta VALUES (4, 'REF-001', '114250987', 'luis.solis', '2026-03-05 08:00:00', '2026-03-05 09:00:00', '2026-03-05', 8, 'Satisfecho');
INSERT INTO Encuesta VALUES (5, 'REF-001', '205550111', 'luis.solis', '2026-03-06 08:00:00', '2026-03-06 09:00:00', '2026-03-06', 6, 'Insatisfecho');
INSERT INTO Encuesta VALUES (6, 'REF-002', '205550111', 'ana.mora', '2026-03-09 08:00:00', '2026-03-09 09:00:00', '2026-03-09', 7, 'Neutral');
INSERT INTO Encuesta VALUES (7, 'REF-002', '205550111', 'ana.mora', '2026-03-10 08:00:00', '2026-03-10 09:00:00', '2026-03-10', 5, 'Insatisfecho');
INSERT INTO Encuesta VALUES (8, 'REF-001', '3101123456', 'ana.mora', '2026-03-10 09:15:00', '2026-03-12 16:40:00', NULL, NULL, NULL);
INSERT INTO Encuesta VALUES (9, 'REF-003', '114250987', 'luis.solis', '2026-03-20 10:30:00', '2026-03-21 11:00:00', NULL, NULL, NULL);
INSERT INTO Encuesta VALUES (10, 'REF-002', '205550111', 'ana.mora', '2026-03-15 14:00:00', '2026-03-15 14:05:00', NULL, NULL, NULL);
INSERT INTO Encuesta VALUES (11, 'REF-003', '114250987', 'luis.solis', datetime('now', 'start of month', '-1 month'), datetime('now', 'start of month', '-1 month'), date('now', 'start of month', '-1 month'), 10, 'Muy satisfecho');
INSERT INTO Encuesta VALUES (12, 'REF-003', '114250987', 'luis.solis', datetime('now', 'start of month', '-1 month', '+1 day'), datetime('now', 'start of month', '-1 month', '+1 day'), date('now', 'start of month', '-1 month', '+1 day'), 10, 'Muy satisfecho');
INSERT INTO Encuesta VALUES (13, 'REF-003', '3101123456', 'ana.mora', datetime('now', 'start of month', '-1 month', '+2 days'), datetime('now', 'start of month', '-1 month', '+2 days'), date('now', 'start of month', '-1 month', '+2 days'), 4, 'Insatisfecho');

INSERT INTO Empleado VALUES (501, 'Ana Mora Quesada', 'ana.mora@vui.go.cr', 'ana.mora', 0, 1, 'Ventanilla Única', 'Dirección de Trámites', 'Gerencia General', 'Analista de Trámites', 'San José');
INSERT INTO Empleado VALUES (501, 'Ana Mora Quesada', 'ana.mora@vui.go.cr', 'ana.mora', 0, 1, 'Ventanilla Única', 'Unidad de Calidad', 'Gerencia General', 'Encargada de Encuestas', 'San José');
INSERT INTO Empleado VALUES (502, 'Luis Solís Arias', 'luis.solis@vui.go.cr', 'luis.solis', 1, 0, 'Ventanilla Única', 'Dirección de Trámites', 'Gerencia General', 'Asistente', 'Heredia');

INSERT INTO Contacto VALUES (1, '3101123456', 'Comercial Tica S.A.', 'info@comercialtica.cr', 9001);
INSERT INTO Contacto VALUES (2, '3101123456', 'Comercial Tica S.A.', 'pagos@comercialtica.cr', 9002);
INSERT INTO Contacto VALUES (3, '114250987', 'María Rodríguez Vargas', 'maria.rodriguez@correo.cr', 9003);
INSERT INTO Contacto VALUES (4, '205550111', 'Mario Rodríguez Vargas', 'maria.rodriguez@correo.cr', NULL);

INSERT INTO DocumentoProceso VALUES ('REF-001', 2088, 'Solicitud-REF-001.txt', CAST('Solicitud de inscripción de Comercial Tica S.A.' AS BLOB));
